namespace WelbeBex.Xplat.UI
{
    /// <summary>
    /// Image view; ScaleMode sets how the image fits the view.
    /// </summary>
    public interface IImageView : IView
    {
        Image Image { get; set; }

        ImageScaleMode ScaleMode { get; set; }
    }
}
