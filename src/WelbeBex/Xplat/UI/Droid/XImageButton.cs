using System;
using Android.Content;
using Android.Views;

namespace WelbeBex.Xplat.UI.Droid
{
	public class XImageButton : XImageView, IImageButton
	{
		public XImageButton(Context context) : base(context)
		{
			ScaleMode = ImageScaleMode.None;
		}

		public event EventHandler Actioned
		{
			add { Click += value; }
			remove { Click -= value; }
		}

		/// <summary>
		/// The base handler runs first so Click and Actioned still fire. The image is then swapped
		/// on press and restored on release, or when the gesture is cancelled.
		/// </summary>
		public override bool OnTouchEvent(MotionEvent e)
		{
			var handled = base.OnTouchEvent(e);

			switch(e.Action)
			{
				case MotionEventActions.Down:
					if(highlightedImage != null)
					{
						base.Image = highlightedImage;
					}
					break;

				case MotionEventActions.Up:
				case MotionEventActions.Cancel:
					base.Image = image;
					break;

			}

			return handled;
		}

		/// <summary>
		/// The normal image is kept separately so it can be restored after the highlighted image
		/// replaces base.Image.
		/// </summary>
		private Image image;
		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				base.Image = image;
			}
		}

		private Image highlightedImage;
		public Image HighlightedImage
		{
			get { return highlightedImage; }
			set { highlightedImage = value; }
		}

		int IView.Width
		{
			get { return base.Width; }
		}

		int IView.Height
		{
			get { return base.Height; }
		}
	}
}
