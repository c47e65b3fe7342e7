/*
 * Named Android layout sizes: -1 fills the parent, -2 wraps content.
 */
namespace WelbeBex.Xplat.UI.Droid
{
    public static class Sizing
    {
        public const int Match = -1;

        public const int Wrap = -2;
    }
}
