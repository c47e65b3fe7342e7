/*
 * Shows the pre-scan welcome screen: a welcome heading above a muted help text, both centred.
 * OnViewLoadedShared builds the two cross-platform labels into fields. OnViewLoadedNative needs
 * them already built; it stacks them in a vertical LinearLayout that fills the controller's view.
 */
using Android.App;
using Android.Content;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Android.Widget;
using Android.Views;
using DroidExtensions = WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace Priralin.PumpController.Controllers
{
	public class ScanPreScanController : ViewController
	{
		private ILabel welcomeText;
        private ILabel infoText;


		public ScanPreScanController(Android.App.Activity activity) : base(activity)
		{
		}

        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();

            welcomeText = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.TitleMedium);
                view.TextColour = BrandColour.TextOnBackground;
                view.Text = Whitelabel.Strings.ScanWelcomeToPriralinApp;
                view.MaximumLines = 0;
            });

            infoText = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.SubtitleLarge);
                view.TextColour = BrandColour.TextMutedOnBackground;
                // The help text uses the muted colour and a smaller subtitle font, so it reads as
                // secondary to the heading.
                view.Text = Whitelabel.Strings.ScanHelp;
                view.MaximumLines = 0;
            });


        }

        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();


            var bottomStack = new LinearLayout(Activity);
            bottomStack.Orientation = Orientation.Vertical;
            this.View.AddView(bottomStack, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            bottomStack.AddView(welcomeText.AsNative(nativeView =>
            {

            }), -1, -1, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                // With no top margin the heading sits at the very top of the stack. Its -1 width
                // and height are Android's MATCH_PARENT.
                config.TopMargin = 0;
            });

            bottomStack.AddView(infoText.AsNative(nativeView =>
            {

            }), -1, -1, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;

                // The 20 dp gap is passed through dp, so the space between the heading and the
                // help text scales with screen density.
                config.TopMargin = DroidExtensions.dp(20);
            });




        }



    }
}
