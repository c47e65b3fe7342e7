namespace WelbeBex.Xplat.UI
{
    /// <summary>
    /// Horizontal alignment of content within a view. Start and End follow the layout direction.
    /// </summary>
    public enum HorizontalGravity
    {
        Left,

        Center,

        Centre = Center,

        Right,

        Start,

        End
    }
}
