/*
 * Vertical alignment values, where Center and Centre are aliases for Middle.
 */
namespace WelbeBex.Xplat.UI
{
    public enum VerticalGravity
    {
        Top,

        Middle,

        Center = Middle,

        Centre = Middle,

        Bottom
    }
}
