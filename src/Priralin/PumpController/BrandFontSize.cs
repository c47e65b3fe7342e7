/*
 * Integer font sizes grouped by text role, most choosing a smaller value when
 * Constants.IsSmallScreen is true. They are static field initialisers, so the screen check is read
 * once when the struct's statics initialise, and the fields are writable, so any code can change
 * them later.
 */
namespace Priralin.PumpController
{
    public struct BrandFontSize
    {
        public static int BodySmall = 11;
        public static int BodyMedium = 12;
        public static int BodyLarge = 14;

        public static int CaptionSmall = Constants.IsSmallScreen ? 7 : 9;
        public static int CaptionMedium = Constants.IsSmallScreen ? 9 : 11;
        public static int CaptionLarge = Constants.IsSmallScreen ? 10 : 12;

        public static int SubtitleSmall = Constants.IsSmallScreen ? 12 : 14;
        public static int SubtitleLarge = Constants.IsSmallScreen ? 13 : 15;

        public static int TitleTiny = 10;
        public static int TitleSmall = Constants.IsSmallScreen ? 15 : 17;
        public static int TitleMedium = Constants.IsSmallScreen ? 16 : 20;
        public static int TitleLarge = Constants.IsSmallScreen ? 18 : 22;
        public static int TitleHuge = Constants.IsSmallScreen ? 24 : 30;

        public static int AltTitleTiny = 13;
        public static int AltSubtitleLarge = Constants.IsSmallScreen ? 14 : 16;
        public static int AltTitleMedium = Constants.IsSmallScreen ? 17 : 18;

        /// <summary>
        /// Copies CaptionMedium's value at initialisation, e.g. 11 on a normal screen; a later
        /// assignment to CaptionMedium does not reach this field.
        /// </summary>
        public static int AltCaptionMedium = CaptionMedium;

        public static int AltBodyLarge = 16;

        public static int ButtonTitle = 11;

        public static int DonutTitle = 23;
        public static int DonutSubtitle = 9;
    }
}
