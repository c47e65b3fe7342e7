using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A Switch as an IToggleSwitch. ValueChanged reports the user's taps only; setting On or
	/// calling SetOn raises nothing.
	/// </summary>
	public class XToggleSwitch : Switch, IToggleSwitch
	{
		public XToggleSwitch(Context context) : base(context)
		{
			// A tap has already toggled Checked when Click is raised.
			Click += (sender, e) => ValueChanged?.Invoke(this, new ToggleSwitchValueChangedEventArgs(Checked, true));
		}

		public bool On
		{
			get { return Checked; }
			set { Checked = value; }
		}

		public void SetOn(bool on, bool animated)
		{
			Checked = on;
		}

		public event EventHandler<ToggleSwitchValueChangedEventArgs> ValueChanged;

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
