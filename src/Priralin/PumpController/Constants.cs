using Android.Content.Res;
using WelbeBex.Xplat.UI.Droid;

namespace Priralin.PumpController
{
    /// <summary>
    /// Screen metrics, read from the system display when first used, and spacing. Screen sizes
    /// are in dp, spacing and heights in px.
    /// </summary>
    public static class Constants
    {
        public static readonly float DeviceScale = Resources.System.DisplayMetrics.Density;
        public static readonly int ScreenWidth = (int)(Resources.System.DisplayMetrics.WidthPixels / DeviceScale);
        public static readonly int ScreenHeight = (int)(Resources.System.DisplayMetrics.HeightPixels / DeviceScale);

        /// <summary>
        /// Screens narrower than 360 dp count as small.
        /// </summary>
        public static readonly bool IsSmallScreen = ScreenWidth < 360;

        public static readonly int Padding = 16.dp();
        public static readonly int PaddingHalved = 8.dp();
        public static readonly int PaddingDoubled = 32.dp();
        public static readonly int SideMargin = 20.dp();
        public static readonly int StatusBarHeight = 24.dp();

        /// <summary>
        /// The label row under the schedule mini view: 15 dp of text and a 1 dp line.
        /// </summary>
        public static readonly int ScheduleMiniViewTextAllowance = 15.dp() + 1.dp();
    }
}
