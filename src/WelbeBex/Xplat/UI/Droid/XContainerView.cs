/*
 * Frame layout adapted to IContainerView. Hidden maps to Gone, sizes are exposed both as floats
 * and as explicit IView ints, and the background colour is read back from a ColorDrawable, falling
 * back to transparent when the background is some other drawable or null.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	public class XContainerView : FrameLayout, IContainerView
	{
		public XContainerView(Context context) : base(context)
		{
			Background = (ColorDrawable)Colour.Transparent;
		}

		public bool IsHidden
		{
			get { return Visibility != Android.Views.ViewStates.Visible; }
			set { Visibility = (value ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible); }
		}

		public float WidthFloat
		{
			get { return Width; }
		}

		public float HeightFloat
		{
			get { return Height; }
		}

		public Colour BackgroundColour
		{
			get { return (Colour)(Background as ColorDrawable ?? (ColorDrawable)Colour.Transparent); }
			set { Background = (ColorDrawable)value; }
		}

		public virtual void ConfigureDefaults()
		{
		}

		int IView.Width
		{
			get { return Width; }
		}

		int IView.Height
		{
			get { return Height; }
		}
	}
}
