using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// An ImageView as an IImageView. The image is drawn at its bitmap's density, so it is sized in dp.
	/// </summary>
	public class XImageView : ImageView, IImageView
	{
		private Image image;
		private ImageScaleMode scaleMode;

		public XImageView(Context context) : base(context)
		{
			ScaleMode = ImageScaleMode.AspectFit;
		}

		/// <summary>
		/// Null clears the image.
		/// </summary>
		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				SetImageBitmap(value);
			}
		}

		/// <summary>
		/// None centres the image unscaled; FillHeight scales it to the view's height, keeping
		/// its aspect ratio, with the view's width following.
		/// </summary>
		public ImageScaleMode ScaleMode
		{
			get { return scaleMode; }
			set
			{
				scaleMode = value;
				switch (value)
				{
					case ImageScaleMode.None: SetScaleType(ScaleType.Center); break;
					case ImageScaleMode.AspectFill: SetScaleType(ScaleType.CenterCrop); break;
					case ImageScaleMode.ExactFit: SetScaleType(ScaleType.FitXy); break;
					default: SetScaleType(ScaleType.FitCenter); break;
				}
				SetAdjustViewBounds(value == ImageScaleMode.FillHeight);
			}
		}

		public bool IsHidden
		{
			get { return Visibility != ViewStates.Visible; }
			set { Visibility = value ? ViewStates.Gone : ViewStates.Visible; }
		}

		public float WidthFloat
		{
			get { return Width; }
		}

		public float HeightFloat
		{
			get { return Height; }
		}

		/// <summary>
		/// A background that is not a plain colour reads back as transparent.
		/// </summary>
		public Colour BackgroundColour
		{
			get { return Background as ColorDrawable ?? Colour.Transparent; }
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
