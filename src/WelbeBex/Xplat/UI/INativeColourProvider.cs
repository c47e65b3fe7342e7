namespace WelbeBex.Xplat.UI
{
	using Android.Graphics;

	/// <summary>
	/// Colour arithmetic and conversions done on the native colour type.
	/// </summary>
	internal interface INativeColourProvider
	{
		Color DarkerShade(Color color, float level);

		Color ContrastingBlackOrWhite(Color color);

		Color NativeFromColour(Colour colour);

		Colour ColourFromNative(Color colour);
	}
}
