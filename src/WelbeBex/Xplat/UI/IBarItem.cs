namespace WelbeBex.Xplat.UI
{
    /// <summary>
    /// Item shown on a bar, with a title or an image.
    /// </summary>
    public interface IBarItem
    {
        string Title { get; set; }

        Image Image { get; set; }
    }
}
