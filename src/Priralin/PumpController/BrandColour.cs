/*
 * A struct of static, read-only properties that supplies the app's colour palette, each built with
 * Colour.FromRGB or a library constant. Getters are evaluated on every access and nothing is
 * cached. Some names forward to another property, so they follow it when it changes, while others
 * repeat the same RGB triple as their own literal and stay put when a look-alike is edited.
 */
using WelbeBex.Xplat.UI;

namespace Priralin.PumpController
{
    public struct BrandColour
    {
        /// <summary>
        /// AlternateBackground, NavBarBackground and DarkModeTint return this property rather than
        /// repeating the triple, so editing it recolours all three.
        /// </summary>
        public static Colour Primary
        {
            get { return Colour.FromRGB(255, 212, 33); }
        }

        /// <summary>
        /// ModalOverlayBackground, DarkModeBackground, NavBarButtonTint and Shadow each repeat
        /// 29,29,29 as separate literals, so changing this one does not move them.
        /// </summary>
        public static Colour Background
        {
            get { return Colour.FromRGB(29, 29, 29); }
        }

        public static Colour TextOnPrimary
        {
            get { return Colour.Black; }
        }

        public static Colour TextOnBackground
        {
            get { return Colour.White; }
        }

        /// <summary>
        /// BigButtonSelectedBorder forwards here and follows any change; MutedAccent and
        /// DarkModeAlternateTint hold the same 108,108,108 only as their own literals.
        /// </summary>
        public static Colour TextMutedOnBackground
        {
            get { return Colour.FromRGB(108, 108, 108); }
        }

        public static Colour AlternateBackground
        {
            get { return Primary; }
        }

        public static Colour MutedAccent
        {
            get { return Colour.FromRGB(108, 108, 108); }
        }

        public static Colour AlternateMutedAccent
        {
            //copy of mutedaccent, but slightly darker
            get { return Colour.FromRGB(80, 80, 80); }
        }

        public static Colour ModalOverlayBackground
        {
            get { return Colour.FromRGB(29, 29, 29); }
        }

        public static Colour DarkModeBackground
        {
            get { return Colour.FromRGB(29, 29, 29); }
        }

        public static Colour NavBarBackground
        {
            get { return Primary; }
        }

        public static Colour NavBarButtonTint
        {
            get { return Colour.FromRGB(29, 29, 29); }
        }

        public static Colour DarkModeTint
        {
            get { return Primary; }
        }

        public static Colour DarkModeAlternateTint
        {
            get { return Colour.FromRGB(108, 108, 108); }
        }

        public static Colour BigButtonSelectedBorder
        {
            get { return TextMutedOnBackground; }
        }

        public static Colour NavBarTitle
        {
            get { return Colour.Black; }
        }

        /// <summary>
        /// Repeats the 80,80,80 of AlternateMutedAccent as its own literal rather than referring to
        /// it.
        /// </summary>
        public static Colour DonutChart
        {
            get { return Colour.FromRGB(80, 80, 80); }
        }

        public static Colour DonutSegment
        {
            get { return Colour.FromRGB(161, 161, 161); }
        }

        public static Colour ScheduleNowIndicator
        {
            get { return Colour.White; }
        }

        public static Colour PumpInfoBackground
        {
            get { return Colour.White; }
        }

        public static Colour PumpInfoName
        {
            get { return Colour.Black; }
        }

        public static Colour PumpInfoMutedText
        {
            get { return Colour.FromRGB(161, 161, 161); }
        }

        public static Colour Shadow
        {
            get { return Colour.FromRGB(29, 29, 29); }
        }

        /// <summary>
        /// Both zero-cell colours return MutedAccent, so filled and unfilled cells currently draw
        /// in the same colour.
        /// </summary>
        public static Colour ZeroCellFilledColour
        {
            get { return MutedAccent; }
        }

        public static Colour ZeroCellUnfilledColour
        {
            get { return MutedAccent; }
        }
    }
}
