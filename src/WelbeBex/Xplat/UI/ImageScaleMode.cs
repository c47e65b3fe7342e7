/*
 * Five ways an image may be fitted to its bounds.
 */
namespace WelbeBex.Xplat.UI
{
    public enum ImageScaleMode
    {
        None,

        AspectFit,

        AspectFill,
        
        ExactFit,

        FillHeight
    }
}
