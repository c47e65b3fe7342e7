/*
 * Returns Android system typefaces at a given size for named weights and for italic; Light and
 * Medium are looked up by family name, the others come from built-in defaults, and Semibold uses
 * the same medium family as Medium.
 */
namespace WelbeBex.Xplat.UI
{
	using Android.Graphics;
	using TypefaceStyle = Android.Graphics.TypefaceStyle;

	public static class SystemFont
	{
		public static Font Light(float size)
		{
			return new Font(Typeface.Create("sans-serif-light", TypefaceStyle.Normal), size);
		}

		public static Font Regular(float size)
		{
			return new Font(Typeface.Default, size);
		}

		public static Font Medium(float size)
		{
			return new Font(Typeface.Create("sans-serif-medium", TypefaceStyle.Normal), size);
		}

		public static Font Semibold(float size)
		{
			return new Font(Typeface.Create("sans-serif-medium", TypefaceStyle.Normal), size);
		}

		public static Font Bold(float size)
		{
			return new Font(Typeface.DefaultBold, size);
		}

		public static Font Italic(float size)
		{
			return new Font(Typeface.DefaultFromStyle(TypefaceStyle.Italic), size);
		}
	}
}
