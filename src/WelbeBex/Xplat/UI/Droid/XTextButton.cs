/*
 * Turns a label into a bordered, rounded button whose background drawable is rebuilt each time a
 * background, border, corner or highlight property changes. Pressed feedback comes from a ripple
 * on API 21 and later, or from a pressed-state drawable otherwise. Touch events swap the shown
 * text colour between its normal and highlighted values. The undimmed text colour is kept in a
 * field and shown through WithAlpha(0.5) while disabled, so IsEnabled reapplies it after changing
 * Enabled.
 */
namespace WelbeBex.Xplat.UI.Droid {

	using Android.Content;
	using Android.Content.Res;
	using Android.Graphics;
	using Android.Graphics.Drawables;
	using Android.Support.Design.Widget;
	using Android.Support.V4.Graphics.Drawable;
	using Android.Util;
	using Android.Views;
	using Java.Lang;
	using System;
	using System.Linq;
	using AGravity = Android.Views.GravityFlags;

	public class XTextButton : XLabel, ITextButton {

		private bool useRippleHighlight;
		private float borderWidth;
		private Colour borderColour;
		private float cornerRadius;
		private Colour backgroundColour;
		private Colour highlightedBackgroundColour = Colour.Transparent;
		private bool highlightedBackgroundColourSet;
		private Colour textColour;
		/// <summary>
		/// Null means no text highlight: a press leaves the text colour as it is, and release
		/// restores the normal one.
		/// </summary>
		private Colour? highlightedTextColour;

		public XTextButton(Context context)
			: base(context) {
			// UseRippleHighlight is set first because the following setters rebuild the
			// background, and each rebuild reads it to choose between ripple and state list.
			UseRippleHighlight = true;
			BackgroundColour = Colour.White;
			HighlightedBackgroundColour = Colour.FromRGB(200, 200, 200);
			BorderWidth = 1;
			BorderColour = Colour.Black;
			Gravity = AGravity.Center;
			Font = new Font(Typeface.DefaultBold, 16);
			TextColour = Colour.Black;
		}

		public override bool OnTouchEvent(MotionEvent e) {
			switch (e.Action) {
				case MotionEventActions.Down:
				case MotionEventActions.HoverEnter:
				case MotionEventActions.ButtonPress:
					// Disabled buttons keep their text colour when pressed.
					if (Enabled && highlightedTextColour != null) {
						base.TextColour = highlightedTextColour.Value;
					}
					break;
				case MotionEventActions.Up:
				case MotionEventActions.Cancel:
				case MotionEventActions.Outside:
				case MotionEventActions.HoverExit:
				case MotionEventActions.ButtonRelease:
					// Release, cancel and exit restore the stored colour, dimmed with
					// WithAlpha(0.5) when disabled.
					base.TextColour = Enabled ? textColour : textColour.WithAlpha(0.5);
					break;
			}
			return base.OnTouchEvent(e);
		}

		public Colour BackgroundColour {
			get { return backgroundColour; }
			set {
				backgroundColour = value;
				SetBackgroundDrawable();
			}
		}

		public bool UseRippleHighlight {
			get { return useRippleHighlight; }
			// Ripple requests are dropped below API 21, so the state-list path is used there.
			// Changing this does not rebuild the background by itself; the next setter that calls
			// SetBackgroundDrawable picks it up.
			set { useRippleHighlight = value && APILevel.AtLeast(21); }
		}

		public Colour TextColour {
			get { return textColour; }
			set {
				textColour = value;
				base.TextColour = this.Enabled ? textColour : textColour.WithAlpha(0.5);
			}
		}

		public float BorderWidth {
			get { return borderWidth; }
			set {
				borderWidth = value;
				SetBackgroundDrawable();
			}
		}

		public Colour BorderColour {
			get { return borderColour; }
			set {
				borderColour = value;
				SetBackgroundDrawable();
			}
		}

		public float CornerRadius {
			get { return cornerRadius; }
			set {
				cornerRadius = value;
				SetBackgroundDrawable();
			}
		}

		public Colour HighlightedBackgroundColour {
			get { return highlightedBackgroundColour; }
			set {
				highlightedBackgroundColour = value;
				// This marks the highlight as explicit, so SetBackgroundDrawable stops deriving
				// one from the background colour.
				highlightedBackgroundColourSet = true;
				SetBackgroundDrawable();
			}
		}

		public Colour HighlightedTextColour {
			get { return highlightedTextColour ?? Colour.Transparent; }
			set { highlightedTextColour = value; }
		}

		private void SetBackgroundDrawable() {
			// Without an explicit highlight, a ripple uses black or white to contrast with the
			// background, and a state list uses a darker shade of the background.
			var highlightedBackgroundColour = highlightedBackgroundColourSet ? this.highlightedBackgroundColour
				: UseRippleHighlight ? backgroundColour.ContrastingBlackOrWhite() : backgroundColour.DarkerShade();
			// Create the normal (non-highlighted) drawable
			var normalDrawable = new GradientDrawable();
			normalDrawable.SetColor((int) (Color) backgroundColour);
			normalDrawable.SetCornerRadius(CornerRadius.dp());
			normalDrawable.SetStroke(BorderWidth.dp(), (Color) BorderColour);
			Drawable background;
			if (UseRippleHighlight) {
				// Create the ripple drawable
				var rippleDrawable = new MaskedRippleDrawable(normalDrawable, highlightedBackgroundColour, CornerRadius.dp());
				background = rippleDrawable;
			}
			else {
				// Create the state list drawable
				// Create the highlighted/pressed drawable
				var highlightedDrawable = new GradientDrawable();
				highlightedDrawable.SetColor((int) (Color) highlightedBackgroundColour);
				highlightedDrawable.SetCornerRadius(CornerRadius.dp());
				highlightedDrawable.SetStroke(BorderWidth.dp(), (Color) BorderColour);
				var sld = new StateListDrawable();
				// The pressed state is added before the wildcard because a state list uses its
				// first matching entry; in reverse order the wildcard would always match.
				sld.AddState(new[] { Android.Resource.Attribute.StatePressed }, highlightedDrawable);
				sld.AddState(StateSet.WildCard.ToArray(), normalDrawable);
				background = sld;
			}
			this.Background = background;
		}

		string ITextButton.Text {
			get { return Text; }
			set { Text = value; }
		}

		int IView.Width {
			get {
				return Width;
			}
		}

		int IView.Height {
			get {
				return Height;
			}
		}

		public bool IsEnabled {
			get { return Enabled; }
			// Assigning TextColour to itself reapplies the full or dimmed colour for the new
			// enabled state.
			set { Enabled = value; TextColour = TextColour; }
		}

		public event EventHandler Actioned {
			add { Click += value; }
			remove { Click -= value; }
		}
	}
}
