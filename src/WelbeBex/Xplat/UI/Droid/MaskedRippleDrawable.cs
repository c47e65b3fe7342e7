/*
 * Builds a ripple drawable whose ripple, in the highlight colour, is confined to a
 * rounded-rectangle mask over either a flat default colour or a given drawable; a corner radius of
 * 0 gives a plain rectangle.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;

namespace WelbeBex.Xplat.UI.Droid
{
	// Not called RoundedCornerRippleDrawable since that wouldn't work with rectangular ripples
	public class MaskedRippleDrawable : RippleDrawable
	{
		public MaskedRippleDrawable(Colour defaultColour, Colour highlightColour, float cornerRadius = 0f) :
			base(ColorStateList.ValueOf((Color)highlightColour), new ColorDrawable((Color)defaultColour), new Mask(cornerRadius))
		{
		}

		public MaskedRippleDrawable(Drawable drawable, Colour highlightColour, float cornerRadius = 0f) :
			base(ColorStateList.ValueOf((Color)highlightColour), drawable, new Mask(cornerRadius))
		{
		}

		private class Mask : ShapeDrawable
		{
			/// <summary>
			/// Eight radii give an x and a y radius for each of the four corners; the null inset
			/// and inner radii make the shape solid.
			/// </summary>
			public Mask(float cornerRadius) : base(new RoundRectShape(new[] { cornerRadius, cornerRadius, cornerRadius, cornerRadius, cornerRadius, cornerRadius, cornerRadius, cornerRadius }, null, null))
			{
				Paint.Color = Color.Black;
			}
		}
	}
}
