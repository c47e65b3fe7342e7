/*
 * Two ways overflowing text lines end: clipped or with an ellipsis.
 */
namespace WelbeBex.Xplat.UI
{
    public enum LineTruncation
    {
        Clip,

        Ellipsis
    }
}
