/*
 * A text view with border, corner radius, font and colour settings, placeholder text with its own
 * colour, horizontal and vertical gravity, multi-line and masked flags, and a TextChanged event.
 */
using System;

namespace WelbeBex.Xplat.UI
{
    public interface ITextField : IView
    {
        float BorderWidth { get; set; }

        Colour BorderColour { get; set; }

        float CornerRadius { get; set; }

        Font Font { get; set; }

        Colour TextColour { get; set; }

        string Text { get; set; }

        Colour PlaceholderTextColour { get; set; }

        string PlaceholderText { get; set; }

        HorizontalGravity HorizontalGravity { get; set; }

        VerticalGravity VerticalGravity { get; set; }

        bool IsMultiLine { get; set; }

        bool IsMasked { get; set; }

        event EventHandler<TextChangedEventArgs> TextChanged;
    }
}
