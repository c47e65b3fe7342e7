/*
 * Checks Colour's DarkerShade and ContrastingBlackOrWhite against fixed colours; AssertArgb
 * compares all four channels at once as ints, so one assertion reports the whole colour.
 */
using WelbeBex.Xplat.UI;
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>The shade and contrast rules of WelbeBex's Colour (buttons' highlights rest on them).</summary>
    public class ColourTests
    {
        static void AssertArgb(Colour colour, int a, int r, int g, int b) => Assert.Equal((a, r, g, b), ((int)colour.A, (int)colour.R, (int)colour.G, (int)colour.B));

        [Fact]
        public void DarkerShadeTakesMaxOfLevelTimes25And15FromEachChannelKeepingAlpha()
        {
            // Level 3 takes max(3×25, 15) = 75 from each channel: 100→25 and 150→75, while 60
            // stops at 0 instead of going negative; alpha 200 is kept.
            AssertArgb(Colour.FromARGB(200, 100, 150, 60).DarkerShade(3.0f), 200, 25, 75, 0);
            // With no level given, 25 is taken from each channel (100→75).
            AssertArgb(Colour.FromRGB(100, 100, 100).DarkerShade(), 255, 75, 75, 75);
            // 0.2×25 = 5 is below 15, so 15 is taken: 100→85.
            AssertArgb(Colour.FromRGB(100, 100, 100).DarkerShade(0.2f), 255, 85, 85, 85);
            // The level is capped at 10 (250).
            AssertArgb(Colour.FromRGB(255, 255, 255).DarkerShade(20), 255, 5, 5, 5);
        }

        [Fact]
        public void ContrastingBlackOrWhiteFollowsPerceivedBrightness()
        {
            AssertArgb(Colour.FromRGB(255, 212, 33).ContrastingBlackOrWhite(), 255, 0, 0, 0);
            AssertArgb(Colour.FromRGB(29, 29, 29).ContrastingBlackOrWhite(), 255, 255, 255, 255);
            // Pure blue, with one channel at full, still counts as dark and gets white.
            AssertArgb(Colour.FromRGB(0, 0, 255).ContrastingBlackOrWhite(), 255, 255, 255, 255);
        }
    }
}
