/*
 * Static factory methods that build OpenSans fonts by weight; the caller supplies the point size,
 * and every call constructs a new Font from a family name, style name and size.
 */
using WelbeBex.Xplat.UI;


namespace Priralin.PumpController
{
    public static class BrandFont
    {
        public static Font Light(float size)
        {
            return new Font("OpenSans", "Light", size);
        }

        public static Font Regular(float size)
        {

            return new Font("OpenSans", "Semibold", size);
        }

        public static Font Semibold(float size)
        {
            return new Font("OpenSans", "Semibold", size);
        }

        public static Font Bold(float size)
        {
            return new Font("OpenSans", "Bold", size);
        }

        public static Font ExtraBold(float size)
        {
            return new Font("OpenSans", "ExtraBold", size);
        }
    }
}
