namespace WelbeBex.Xplat.UI
{
    /// <summary>
    /// Text view. MaximumLines 0 means no line limit.
    /// </summary>
    public interface ILabel : IView
    {
        string Text { get; set; }

        Font Font { get; set; }

        Colour TextColour { get; set; }

        HorizontalGravity HorizontalGravity { get; set; }

        VerticalGravity VerticalGravity { get; set; }

        int MaximumLines { get; set; }
    }
}
