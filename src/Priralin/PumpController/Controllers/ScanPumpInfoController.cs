/*
 * Shows a screen saying a pump was found and is connecting, with a rounded card that summarises
 * the configured pump: a picture chosen by model, the model name, the current manual speed, and
 * the manual flow rate with its unit. OnViewLoadedShared reads these values from the settings
 * once, when the views are created, and sets them as label text. OnViewLoadedNative then nests the
 * views in LinearLayouts, so it needs the shared step to have run first. A vertical column holds
 * the two headings and the card. Inside the card, a horizontal row places the image beside a
 * vertical stack that has the name above a row of speed and flow pairs.
 */
using Android.Views;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using DroidExtensions = WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace Priralin.PumpController.Controllers {
	public class ScanPumpInfoController : ViewController {
		private ILabel pumpFoundText;
		private ILabel connectingText;

		private IContainerView pumpInfoContainer;
		private IImageView pumpImage;
		private ILabel pumpModelLabel;
		private ILabel pumpSpeedLabel;
		private ILabel pumpSpeed;
		private ILabel flowRateLabel;
		private ILabel flowRate;

		private BluetoothManager bleMan = BluetoothManager.Instance;

		public ScanPumpInfoController(Android.App.Activity activity) : base(activity) { }

		public override void OnViewLoadedShared() {
			base.OnViewLoadedShared();
			// This is the fallback when the model matches none of the cases below: a small solid
			// image in the card's own background colour, so the image slot blends into the card.
			var image = Image.FromColour(BrandColour.PumpInfoBackground, 2, 2, 1f);
			// The four models share two pictures, with PM200BT and SP200BT using one and PM400BT
			// and SP400BT using the other.
			switch (Settings.PumpModel) {
				case PumpSettings.PumpModel.PM200BT:
					image = Image.FromBundle("pump_vds200_large");
					break;
				case PumpSettings.PumpModel.PM400BT:
					image = Image.FromBundle("pump_vsd400_large");
					break;
				case PumpSettings.PumpModel.SP200BT:
					image = Image.FromBundle("pump_vds200_large");
					break;
				case PumpSettings.PumpModel.SP400BT:
					image = Image.FromBundle("pump_vsd400_large");
					break;
			}
			pumpFoundText = CreateView<ILabel>(view => {
				view.HorizontalGravity = HorizontalGravity.Center;
				view.Font = BrandFont.Semibold(BrandFontSize.AltTitleMedium);
				view.TextColour = BrandColour.PumpInfoMutedText;
				view.Text = Whitelabel.Strings.ScanPumpFound;
			});
			connectingText = CreateView<ILabel>(view => {
				view.HorizontalGravity = HorizontalGravity.Center;
				view.Font = BrandFont.Semibold(BrandFontSize.AltTitleTiny);
				view.TextColour = BrandColour.MutedAccent;
				view.Text = Whitelabel.Strings.ScanNowConnecting;
			});
			pumpInfoContainer = CreateView<IContainerView>(view => { 
				view.BackgroundColour = BrandColour.PumpInfoBackground;
			});

			pumpImage = CreateView<IImageView>(view => {
				view.Image = image;
				view.ScaleMode = ImageScaleMode.AspectFit;
				view.IsHidden = false;
			});
			pumpModelLabel = CreateView<ILabel>(view => { 
				view.HorizontalGravity = HorizontalGravity.Left;
				view.Font = BrandFont.Semibold(BrandFontSize.AltSubtitleLarge);
				view.TextColour = BrandColour.PumpInfoName;
				view.Text = PumpSettings.GetNameForPumpModel();
			});
			pumpSpeedLabel = CreateView<ILabel>(view => {
				view.Font = BrandFont.Semibold(BrandFontSize.TitleTiny);
				view.TextColour = BrandColour.PumpInfoMutedText;
				view.Text = Whitelabel.Strings.SpeedLabel;
			});

			pumpSpeed = CreateView<ILabel>(view => {
				view.Font = BrandFont.Semibold(BrandFontSize.TitleTiny);
				view.TextColour = BrandColour.MutedAccent;
				view.Text = PumpSettings.CurrentManualSpeed.ToString();
			});

			// For any unit not listed here, flowString stays null and the unit label gets null
			// text.
			string flowString = null;
			switch (Settings.FlowUnits) {
				case PumpSettings.FlowUnits.LitresPerMin:
					flowString = Whitelabel.Strings.FlowUnitsShortestNameMetric;
					break;
				case PumpSettings.FlowUnits.GallonsPerMin:
					flowString = Whitelabel.Strings.FlowUnitsShortestNameUSCustomary;
					break;
				case PumpSettings.FlowUnits.CubicMetresPerHour:
					flowString = Whitelabel.Strings.FlowUnitsShortestNameCubicMetres;
					break;
			}
			flowRateLabel = CreateView<ILabel>(view => {
				view.HorizontalGravity = HorizontalGravity.Right;
				view.Font = BrandFont.Semibold(BrandFontSize.TitleTiny);
				view.TextColour = BrandColour.PumpInfoMutedText;
				view.Text = flowString;
			});
			flowRate = CreateView<ILabel>(view => {
				view.Font = BrandFont.Semibold(BrandFontSize.TitleTiny);
				view.TextColour = BrandColour.MutedAccent;
				view.Text = PumpSettings.GetManualFlowRate().ToString();
			});
		}

		public override void OnViewLoadedNative() {
			base.OnViewLoadedNative();
			var layout = new Android.Widget.LinearLayout(Activity) {
				Orientation = Android.Widget.Orientation.Vertical
			};
			View.AddView(layout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			layout.AddView(pumpFoundText.AsNative(), ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config => {
				config.Gravity = Android.Views.GravityFlags.CenterHorizontal;
				config.SetMargins(0, 0, 0, 0);
			});

			layout.AddView(connectingText.AsNative(), ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config => {
				config.Gravity = Android.Views.GravityFlags.CenterHorizontal;
				config.SetMargins(0, DroidExtensions.dp(10), 0, 0);
			});

			var containerLayout = new Android.Widget.LinearLayout(Activity) {
				Orientation = Android.Widget.Orientation.Horizontal
			};

			// The corner radius needs a GradientDrawable, so the background is replaced with one.
			// It takes its colour from view.BackgroundColour, which is read before the background
			// is swapped, so the card keeps the PumpInfoBackground set in the shared step.
			pumpInfoContainer.AsNative<XContainerView>(view => {
				var drawable = new Android.Graphics.Drawables.GradientDrawable();
				drawable.SetCornerRadius(DroidExtensions.dp(10));
				drawable.SetColor((Android.Graphics.Color)view.BackgroundColour);
				view.Background = drawable;

				layout.AddView(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config => {
					config.SetMargins(0, DroidExtensions.dp(15), 0, 0);
					// Weight 1 lets the card take the height left in the column after the two
					// headings.
					config.Weight = 1;
				});
				view.AddView(containerLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config => {
					config.SetMargins(0, 0, 0, 0);
				});
			});

			// This 5 dp value is reused as the margin on every side of each view inside the card.
			var localPadding = DroidExtensions.dp(5);

			// The image has a fixed width of 60 dp and fills the row's height, and its margins
			// keep it off the card's rounded edges.
			containerLayout.AddView(pumpImage.AsNative(), DroidExtensions.dp(60), ViewGroup.LayoutParams.MatchParent, config => {
				config.Gravity = Android.Views.GravityFlags.CenterVertical | Android.Views.GravityFlags.Left;
				config.SetMargins(localPadding, localPadding, localPadding, localPadding);
			});

			var imageSpacer = new Android.Widget.LinearLayout(Activity) {
				Orientation = Android.Widget.Orientation.Vertical
			};
			// A width of 0 with weight 1 gives this stack all the horizontal space the image does
			// not use.
			containerLayout.AddView(imageSpacer, 0, ViewGroup.LayoutParams.WrapContent, 1);

			imageSpacer.AddView(pumpModelLabel.AsNative(), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, config => {
				config.Gravity = Android.Views.GravityFlags.Left;
				config.SetMargins(localPadding, localPadding, localPadding, localPadding);
			});

			var speedRow = new Android.Widget.LinearLayout(Activity) {
				Orientation = Android.Widget.Orientation.Horizontal
			};
			// This row is added with default layout parameters, so it sits below the model name in
			// the vertical stack.
			imageSpacer.AddView(speedRow);

			// The row alternates label and value: speed label, speed value, flow unit, flow value.
			// Each one is sized to its text with equal 5 dp margins.
			speedRow.AddView(pumpSpeedLabel.AsNative(), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, config => {
				config.Gravity = Android.Views.GravityFlags.Right;
				config.SetMargins(localPadding, localPadding, localPadding, localPadding);
			});

			speedRow.AddView(pumpSpeed.AsNative(), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, config => {
				config.Gravity = Android.Views.GravityFlags.Left;
				config.SetMargins(localPadding, localPadding, localPadding, localPadding);
			});

			speedRow.AddView(flowRateLabel.AsNative(), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, config => {
				config.Gravity = Android.Views.GravityFlags.Right;
				config.SetMargins(localPadding, localPadding, localPadding, localPadding);
			});

			speedRow.AddView(flowRate.AsNative(), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, config => {
				config.Gravity = Android.Views.GravityFlags.Left;
				config.SetMargins(localPadding, localPadding, localPadding, localPadding);
			});
		}
	}
}
