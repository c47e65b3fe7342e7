namespace WelbeBex.Xplat.UI
{
	using Android.Graphics;

	/// <summary>
	/// A typeface and a size in points. A family font is loaded from the app's Fonts assets folder,
	/// falling back to the system font when the face is not bundled.
	/// </summary>
	public class Font
	{
		static readonly INativeFontProvider provider = new Droid.NativeFontProvider();

		public Font(Typeface typeface, float size)
		{
			Typeface = typeface;
			Size = size;
		}

		public Font(string family, string face, float size) : this(provider.LoadFont("Fonts", family, face, size), size)
		{
		}

		public Typeface Typeface { get; }

		public float Size { get; }
	}
}
