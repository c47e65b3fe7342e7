/*
 * Text span that applies one typeface and size to both measuring and drawing, so layout and
 * rendered glyphs agree. The size is converted from dp to pixels once, at construction, and
 * subpixel text is turned on each time.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace WelbeBex.Xplat.UI.Droid
{
	public class TypefaceSpan : MetricAffectingSpan
	{
		private Typeface typeface;
		private float size;

		public TypefaceSpan(Typeface typeface, float size)
		{
			this.typeface = typeface;
			this.size = DroidExtensions.dp(size);
		}

		public TypefaceSpan(Font font)
		{
			this.typeface = font.Typeface;
			this.size = DroidExtensions.dp(font.Size);
		}

		public override void UpdateMeasureState(TextPaint paint)
		{
			paint.SetTypeface(typeface);
			paint.TextSize = size;
			paint.Flags |= PaintFlags.SubpixelText;
		}

		public override void UpdateDrawState(TextPaint paint)
		{
			paint.SetTypeface(typeface);
			paint.TextSize = size;
			paint.Flags |= PaintFlags.SubpixelText;
		}
	}
}
