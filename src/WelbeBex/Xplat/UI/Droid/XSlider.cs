/*
 * Presents an Android SeekBar as an ISlider, with Value kept in an auto-property and SetValue
 * setting it. IsHidden maps onto visibility: hiding uses Gone, so the slider takes no layout
 * space, and any state but Visible reads as hidden. BackgroundColour reads a background that is
 * not a ColorDrawable as transparent.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A SeekBar as an ISlider.
	/// </summary>
	public class XSlider : SeekBar, ISlider
	{
		public XSlider(Context context) : base(context)
		{
		}

		public float Value { get; set; }

		public void SetValue(float value, bool animated)
		{
			Value = value;
		}

		public event EventHandler<SliderValueChangedEventArgs> ValueChanged;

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
