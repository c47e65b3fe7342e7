/*
 * Shows which pump is connected: a large picture of the configured pump model, a "connected"
 * caption and the model's name, stacked and centred. OnViewLoadedShared picks the picture and
 * builds the three cross-platform views into the fields. OnViewLoadedNative needs those fields
 * filled; it wraps them as Android views in a vertical LinearLayout that fills the controller's
 * view. The picture takes the height the two fixed-height labels leave free.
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
	public class ModePumpInfoController : ViewController
	{
		private IImageView pumpImage;

        private ILabel connected;
        private ILabel pumpModelName;


		public ModePumpInfoController(Android.App.Activity activity) : base(activity)
		{
		}

        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();

            // Starts as a 2×2 image of the pump-info background colour. Unknown, or any model not
            // matched below, keeps this plain image rather than getting none.
            Image pumpAsset = Image.FromColour(BrandColour.PumpInfoBackground, 2, 2, 1.0f);
            switch (Settings.PumpModel)
            {
                // The switch pairs models by size: PM200BT and SP200BT share one bundled picture,
                // and PM400BT and SP400BT share the other.
                case PumpSettings.PumpModel.PM200BT:
                    pumpAsset = Image.FromBundle("pump_vds200_large");
                    break;
                case PumpSettings.PumpModel.PM400BT:
                    pumpAsset = Image.FromBundle("pump_vsd400_large");
                    break;

                case PumpSettings.PumpModel.SP200BT:
                    pumpAsset = Image.FromBundle("pump_vds200_large");
                    break;
                case PumpSettings.PumpModel.SP400BT:
                    pumpAsset = Image.FromBundle("pump_vsd400_large");
                    break;

                // Unknown keeps the plain-colour fallback.
                case PumpSettings.PumpModel.Unknown:
                    break;

            }

            // A transparent background lets whatever lies behind this controller's view show
            // around the pump picture.
            View.BackgroundColour = Colour.Transparent;

            pumpImage = this.CreateView<IImageView>(view =>
            {
                view.Image = pumpAsset;
                view.ScaleMode = ImageScaleMode.FillHeight;
                view.IsHidden = false;

            });

            connected = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;

                var textSize = BrandFontSize.TitleTiny;
                // On small screens the caption font is TitleTiny minus 2. The label's height in
                // the native layout stays a fixed 12 dp in both cases.
                if (Constants.IsSmallScreen)
                    textSize -= 2;

                view.Font = BrandFont.Semibold(textSize);
                view.TextColour = BrandColour.MutedAccent;
                view.Text = Whitelabel.Strings.ModePumpInfoConnectedLabel;
            });

            pumpModelName = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Semibold(BrandFontSize.TitleMedium);
                view.TextColour = BrandColour.PumpInfoName;
                view.Text = PumpSettings.GetNameForPumpModel();
            });






        }

        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();

            var bottomStack = new LinearLayout(Activity);
            bottomStack.Orientation = Orientation.Vertical;
            this.View.AddView(bottomStack, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            bottomStack.AddView(pumpImage.AsNative(nativeView =>
            {


            }), -1 - DroidExtensions.dp(Constants.PaddingDoubled), -1 - DroidExtensions.dp(Constants.PaddingDoubled) * 4, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;

                config.SetMargins(Constants.Padding, Constants.Padding, Constants.Padding, 0);
                // In a vertical LinearLayout, weight 1 gives this view the spare height left after
                // the caption's 12 dp and the name's 26 dp. The picture therefore grows or shrinks
                // with the screen while the labels keep their size.
                config.Weight = 1;
            });


            // The caption has the same width expression as the picture and a fixed height of 12
            // dp, converted to pixels.
            bottomStack.AddView(connected.AsNative(nativeView =>
            {

            }), -1 - DroidExtensions.dp(Constants.PaddingDoubled), DroidExtensions.dp(12), config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.Padding, Constants.Padding, Constants.Padding, 0);
            });

            bottomStack.AddView(pumpModelName.AsNative(nativeView =>
            {

            }), -1 - DroidExtensions.dp(Constants.PaddingDoubled), DroidExtensions.dp(26), config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                // Only the name has a bottom margin, which keeps space below the last item in the
                // stack. Its top margin is half padding, so it sits closer to the caption than the
                // caption sits to the picture.
                config.SetMargins(Constants.Padding, Constants.PaddingHalved, Constants.Padding, Constants.Padding);
            });



        }


    }
}
