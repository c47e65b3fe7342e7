/*
 * Lays a button's spinner over the button itself. The button fills the container, and the spinner
 * is a square pinned to the vertical centre on the left.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using static WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace Priralin.PumpController.Views
{
	public class SpinnerButton : XContainerView
	{
        public SpinnerButton(Context context, BigButton button) : base(context)
        {
            var spinner = button.GetSpinner();

            // The button is added first, so the spinner, added later, is drawn on top of it.
            AddView(button, Sizing.Match, Sizing.Match);
            var margin = 5.dp();
            // The square is inset by the margin at top and bottom, so it fits inside a button of
            // BigButton.DefaultHeight.
            var size = BigButton.DefaultHeight - (2 * margin);
            this.AddView(spinner.AsNative(),
                    size, size, 
                    (FrameLayout.LayoutParams config) => {
                        config.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
                        config.SetMargins(margin, margin, 0, margin);
            });
        }
	}
}
