/*
 * Presents an Android EditText as an ITextField. Its styling, placeholder, gravity and input
 * settings are plain auto-properties, while IsHidden and BackgroundColour go through Android's
 * Visibility and Background.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// An EditText as an ITextField.
	/// </summary>
	public class XTextField : EditText, ITextField
	{
		public XTextField(Context context) : base(context)
		{
		}

		public float BorderWidth { get; set; }

		public Colour BorderColour { get; set; }

		public float CornerRadius { get; set; }

		public Font Font { get; set; }

		public Colour TextColour { get; set; }

		public Colour PlaceholderTextColour { get; set; }

		public string PlaceholderText { get; set; }

		public HorizontalGravity HorizontalGravity { get; set; }

		public VerticalGravity VerticalGravity { get; set; }

		public bool IsMultiLine { get; set; }

		public bool IsMasked { get; set; }

		public event EventHandler<TextChangedEventArgs> TextChanged;

		/// <summary>
		/// Hiding uses Gone, so the field takes no layout space; Invisible also reads as hidden.
		/// </summary>
		public bool IsHidden
		{
			get { return Visibility != ViewStates.Visible; }
			set { Visibility = value ? ViewStates.Gone : ViewStates.Visible; }
		}

		public float WidthFloat => Width;

		public float HeightFloat => Height;

		public Colour BackgroundColour
		{
			// Any background that is not a plain ColorDrawable reads back as transparent.
			get { return Background as ColorDrawable ?? Colour.Transparent; }
			set { Background = (ColorDrawable)value; }
		}

		public virtual void ConfigureDefaults()
		{
		}
	}
}
