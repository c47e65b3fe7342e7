/*
 * Derives lighter and darker shades and a readable black or white from Android colours, and
 * converts between Android colours and the cross-platform Colour type; every method is stateless.
 */
namespace WelbeBex.Xplat.UI.Droid
{
	using Android.Graphics;

	public struct NativeColourProvider : INativeColourProvider
	{
		#region Methods

		public Color LighterShade(Color color, float level)
		{
			if (level <= 0)
			{
				return color;
			}

			if (level > 10)
			{
				level = 10;
			}

			// Level is capped at 10, scaled by 25 and floored at 15: level 4 shifts each channel
			// by 100, level 0.2 still by 15, level 10 by 250. Channels are clamped to 0..255 and
			// alpha is kept.
			byte levelAdjustment = (byte)System.Math.Min(System.Math.Max(level * 25f, 15), 255f);
			var r = color.R;
			var g = color.G;
			var b = color.B;

			return new Color(System.Math.Min(r + levelAdjustment, 255), System.Math.Min(g + levelAdjustment, 255), System.Math.Min(b + levelAdjustment, 255), (int)color.A);
		}

		public Color DarkerShade(Color color, float level)
		{
			if (level <= 0)
			{
				return color;
			}

			if (level > 10)
			{
				level = 10;
			}

			byte levelAdjustment = (byte)System.Math.Min(System.Math.Max(level * 25f, 15), 255f);
			var r = color.R;
			var g = color.G;
			var b = color.B;

			return new Color(System.Math.Max(r - levelAdjustment, 0), System.Math.Max(g - levelAdjustment, 0), System.Math.Max(b - levelAdjustment, 0), (int)color.A);
		}

		public Color ContrastingBlackOrWhite(Color color)
		{
			// https://www.w3.org/TR/AERT#color-contrast
			var r = color.R / 255F;
			var g = color.G / 255F;
			var b = color.B / 255F;

			// One minus the weighted luma: white gives 0 and gets black, pure blue gives 0.886 and
			// gets white.
			double perceived = 1 - ((0.299 * r) + (0.587 * g) + (0.114 * b));

			return (perceived < 0.5 ? Color.Black : Color.White);
		}

		public Color NativeFromColour(Colour colour)
		{
			return Color.Argb((int)colour.A, (int)colour.R, (int)colour.G, (int)colour.B);
		}

		public Colour ColourFromNative(Color colour)
		{
			return Colour.FromARGB(colour.A, colour.R, colour.G, colour.B);
		}
		#endregion
	}
}
