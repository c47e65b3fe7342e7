/*
 * A view showing settable text with a font, colours, a border, a corner radius and separate
 * highlighted colours, with an enabled flag and an Actioned event.
 */
using System;

namespace WelbeBex.Xplat.UI
{
    public interface ITextButton : IView
    {
        float BorderWidth { get; set; }

        Colour BorderColour { get; set; }

        float CornerRadius { get; set; }

        Colour HighlightedBackgroundColour { get; set; }

        Colour HighlightedTextColour { get; set; }

        Font Font { get; set; }

        Colour TextColour { get; set; }

        string Text { get; set; }

        bool IsEnabled { get; set; }

        event EventHandler Actioned;
    }
}
