/*
 * Wraps an Android TextView as an ILabel. Each setting is kept in a field and pushed into the
 * native view when set, so getters return the value given rather than reading the view. The
 * constructor sets colour, gravity and line limit through the properties, so the view starts in
 * step with the fields.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A TextView as an ILabel. It shows one line until MaximumLines says otherwise; 0 lifts the
	/// limit.
	/// </summary>
	public class XLabel : TextView, ILabel
	{
		private Font font;
		private Colour textColour;
		private HorizontalGravity horizontalGravity;
		private VerticalGravity verticalGravity;
		private int maximumLines;

		public XLabel(Context context) : base(context)
		{
			TextColour = Colour.Black;
			HorizontalGravity = HorizontalGravity.Left;
			VerticalGravity = VerticalGravity.Top;
			MaximumLines = 1;
		}

		/// <summary>
		/// Null keeps the current typeface and size.
		/// </summary>
		public Font Font
		{
			get { return font; }
			set
			{
				font = value;
				if (value != null)
				{
					Typeface = value.Typeface;
					// The TextSize setter takes scaled pixels, so Font.Size is read as sp.
					TextSize = value.Size;
				}
			}
		}

		public Colour TextColour
		{
			get { return textColour; }
			set
			{
				textColour = value;
				SetTextColor(value);
			}
		}

		public HorizontalGravity HorizontalGravity
		{
			get { return horizontalGravity; }
			set
			{
				horizontalGravity = value;
				ApplyGravity();
			}
		}

		public VerticalGravity VerticalGravity
		{
			get { return verticalGravity; }
			set
			{
				verticalGravity = value;
				ApplyGravity();
			}
		}

		public int MaximumLines
		{
			get { return maximumLines; }
			set
			{
				maximumLines = value;
				// Android has no 0-means-unlimited value, so 0 is passed as int.MaxValue; the
				// field keeps 0 for the getter.
				SetMaxLines(value == 0 ? int.MaxValue : value);
			}
		}

		/// <summary>
		/// Both gravity setters call this, and it rebuilds the flags from both fields. For example,
		/// Center with Bottom gives CenterHorizontal | Bottom. An unmatched horizontal value falls
		/// back to Left and vertical to Top.
		/// </summary>
		private void ApplyGravity()
		{
			GravityFlags horizontal;
			switch (horizontalGravity)
			{
				case HorizontalGravity.Center: horizontal = GravityFlags.CenterHorizontal; break;
				case HorizontalGravity.Right: horizontal = GravityFlags.Right; break;
				case HorizontalGravity.Start: horizontal = GravityFlags.Start; break;
				case HorizontalGravity.End: horizontal = GravityFlags.End; break;
				default: horizontal = GravityFlags.Left; break;
			}
			var vertical = verticalGravity == VerticalGravity.Middle ? GravityFlags.CenterVertical
				: verticalGravity == VerticalGravity.Bottom ? GravityFlags.Bottom : GravityFlags.Top;
			Gravity = horizontal | vertical;
		}

		public bool IsHidden
		{
			get { return Visibility != ViewStates.Visible; }
			// Hiding uses Gone, so the label gives up its layout space; Invisible also reads as
			// hidden.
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
