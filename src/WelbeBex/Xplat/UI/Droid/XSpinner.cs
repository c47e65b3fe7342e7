/*
 * Wraps an indeterminate Android progress bar as the cross-platform spinner: hiding, starting and
 * stopping all map onto view visibility, and its colour maps onto the indeterminate tint.
 */
namespace WelbeBex.Xplat.UI.Droid {
	using Android.Content;
	using Android.Content.Res;
	using Android.Widget;
	using AColour = Android.Graphics.Color;
	using Colour = WelbeBex.Xplat.UI.Colour;

	public class XSpinner : ProgressBar, ISpinner {

		private Colour colour;

		public XSpinner(Context context)
			: base(context) {
			Indeterminate = true;
			// The spinner starts invisible, so nothing shows until Start is called.
			IsHidden = true;
			BackgroundColour = Colour.Transparent;
			// Note: colour must be set after properties are initialised
			Colour = Colour.Black;
		}

		public bool IsHidden {
			get {
				// Any state other than Visible, including Gone, reads as hidden.
				return this.Visibility != Android.Views.ViewStates.Visible;
			}
			set {
				// Hiding uses Invisible rather than Gone, so the spinner keeps its layout space.
				this.Visibility = value ? Android.Views.ViewStates.Invisible : Android.Views.ViewStates.Visible;
			}
		}

		public float WidthFloat {
			get { return Width; }
		}

		public float HeightFloat {
			get { return Height; }
		}

		public Colour BackgroundColour {
			get {
				// A background that is not a plain colour drawable reads as transparent.
				return this.Background as Android.Graphics.Drawables.ColorDrawable ?? Colour.Transparent;
			}
			set {
				this.Background = value;
			}
		}

		public virtual void ConfigureDefaults() {
			// Dummy method to show that XSpinner does have default
			// configuration unlike XButton etc.
		}

		public Colour Colour {
			get {
				// Below API 21 the tint is never applied, so the getter reports transparent
				// instead of the stored colour.
				return APILevel.AtLeast(21) ? colour : Colour.Transparent;
			}
			set {
				if (APILevel.AtLeast(21)) {
					this.colour = value;
					this.IndeterminateTintList = ColorStateList.ValueOf((AColour) value);
				}
			}
		}

		public void Start() {
			Visibility = Android.Views.ViewStates.Visible;
		}

		public void Stop() {
			Visibility = Android.Views.ViewStates.Invisible;
		}

		#region IView members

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

		#endregion

	}

}
