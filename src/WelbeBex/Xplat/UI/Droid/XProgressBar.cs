/*
 * Presents an Android ProgressBar as an IProgressBar, with Progress kept in an auto-property and
 * SetProgress setting it. IsHidden maps onto Android visibility: hiding uses Gone, so the bar
 * takes no layout space, and any state but Visible reads as hidden. BackgroundColour reads a
 * background that is not a ColorDrawable as transparent.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A ProgressBar as an IProgressBar; Progress runs from 0 to 1.
	/// </summary>
	public class XProgressBar : ProgressBar, IProgressBar
	{
		public XProgressBar(Context context) : base(context)
		{
		}

		public float Progress { get; set; }

		public void SetProgress(float progress, bool animated)
		{
			Progress = progress;
		}

		public bool IsHidden
		{
			get { return Visibility != ViewStates.Visible; }
			set { Visibility = value ? ViewStates.Gone : ViewStates.Visible; }
		}

		public float WidthFloat => Width;

		public float HeightFloat => Height;

		public Colour BackgroundColour
		{
			get { return Background as ColorDrawable ?? Colour.Transparent; }
			set { Background = (ColorDrawable)value; }
		}

		public virtual void ConfigureDefaults()
		{
		}
	}
}
