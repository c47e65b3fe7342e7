/*
 * Base view contract: a hidden flag, a background colour, its size as both ints and floats, and
 * ConfigureDefaults.
 */
namespace WelbeBex.Xplat.UI
{
    public interface IView
    {
        bool IsHidden { get; set; }

        int Width { get; }

        int Height { get; }

        float WidthFloat { get; }

        float HeightFloat { get; }

        Colour BackgroundColour { get; set; }

        void ConfigureDefaults();
    }
}
