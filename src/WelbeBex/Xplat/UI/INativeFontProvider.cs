namespace WelbeBex.Xplat.UI
{
	using Android.Graphics;

	/// <summary>
	/// Loads a font face from the app's assets.
	/// </summary>
	internal interface INativeFontProvider
	{
		Typeface LoadFont(string directory, string familyName, string face, float size);
	}
}
