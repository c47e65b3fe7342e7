namespace WelbeBex.Xplat.UI
{
	using System;
	using Android.Graphics;
	using Android.Graphics.Drawables;

	/// <summary>
	/// An ARGB colour with 8-bit channels. Shades and contrast come from the native colour
	/// provider.
	/// </summary>
	public struct Colour
	{
		static readonly INativeColourProvider provider = new Droid.NativeColourProvider();

		Colour(int a, int r, int g, int b)
		{
			A = (byte)a;
			R = (byte)r;
			G = (byte)g;
			B = (byte)b;
		}

		public byte A { get; }

		public byte R { get; }

		public byte G { get; }

		public byte B { get; }

		public static Colour Black => FromRGB(0, 0, 0);

		public static Colour White => FromRGB(255, 255, 255);

		public static Colour Transparent => FromARGB(0, 0, 0, 0);

		public static Colour FromRGB(int r, int g, int b) => new Colour(255, r, g, b);

		public static Colour FromARGB(int a, int r, int g, int b) => new Colour(a, r, g, b);

		/// <summary>
		/// The same colour with the given alpha, a fraction from 0 to 1. For example, 0.5 gives
		/// alpha 128.
		/// </summary>
		public Colour WithAlpha(double alpha) => new Colour((int)Math.Round(alpha * 255), R, G, B);

		/// <summary>
		/// Each channel less max(level × 25, 15), level capped at 10; a level of 0 or less leaves
		/// the colour as it is.
		/// </summary>
		public Colour DarkerShade(float level = 1) => provider.ColourFromNative(provider.DarkerShade(this, level));

		/// <summary>
		/// Black or white, whichever contrasts more with this colour's perceived brightness.
		/// </summary>
		public Colour ContrastingBlackOrWhite() => provider.ColourFromNative(provider.ContrastingBlackOrWhite(this));

		public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";

		public static implicit operator Color(Colour colour) => provider.NativeFromColour(colour);

		public static implicit operator ColorDrawable(Colour colour) => new ColorDrawable(colour);

		public static implicit operator Colour(ColorDrawable drawable) => provider.ColourFromNative(drawable.Color);
	}
}
