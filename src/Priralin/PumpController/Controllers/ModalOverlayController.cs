/*
 * Builds a full-screen modal overlay that shows a warning icon, a title, a message, a close button
 * and a scan button, and either button dismisses the controller. OnViewLoadedShared creates and
 * styles the cross-platform views from the title and message given to the constructor.
 * OnViewLoadedNative then places those views into Android layouts, so it needs the shared step to
 * have run first. The layers stack in the order they are added: a faded screenshot of the
 * activity, a gradient backdrop over a solid band, the close button, and a vertical column of
 * content. The button handlers attached in the shared step are detached on unload.
 */
using System;
using Android.Views;
using Android.Widget;
using Priralin.PumpController.Views;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Orientation = Android.Widget.Orientation;
using DroidExtensions = WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace Priralin.PumpController.Controllers {
	public class ModalOverlayController : ViewController {
		private IImageView warningIcon;
		private IImageButton closeButton;
		private IContainerView topHalf;
		private IContainerView bottomHalf;
		private IContainerView blackBackground;
		private IContainerView gradientBackground;
		private ILabel title;
		private ILabel infoText;
		private BigButton scanButton;

		private XImageView _backgroundBlur;

		private string titleText;
		private string messageText;

		/// <summary>
		/// The title and message are only stored here, and the labels pick them up in
		/// OnViewLoadedShared.
		/// </summary>
		public ModalOverlayController(Android.App.Activity activity, string title, string message, string moreHelp) : base(activity) {
			titleText = title;
			messageText = message;
		}

		public override void OnViewLoadedShared() {
			base.OnViewLoadedShared();

			scanButton = CreateView<BigButton>(view => {
				view.Text = Whitelabel.Strings.ScanButtonLabelScan;
				view.Actioned += ScanButtonTapped;
				view.Filled = true;
			});

			topHalf = CreateView<IContainerView>(view => { 
				view.BackgroundColour = Colour.Transparent;
			});
			warningIcon = CreateView<IImageView>(view => {
				view.Image = Image.FromBundle("error_white");
				view.ScaleMode = ImageScaleMode.AspectFit;
				view.IsHidden = false;
			});
			closeButton = CreateView<IImageButton>(view => {
				view.Image = Image.FromBundle("close").TintedImage(BrandColour.Primary);
				view.ScaleMode = ImageScaleMode.AspectFit;
				view.IsHidden = false;
				view.Actioned += CloseButtonTapped;
			});
			bottomHalf = CreateView<IContainerView>(view => {
				view.BackgroundColour = Colour.Transparent;
			});
			blackBackground = CreateView<IContainerView>(view => { 
				view.BackgroundColour = BrandColour.ModalOverlayBackground;
			});
			gradientBackground = CreateView<IContainerView>(view => {
				view.BackgroundColour = BrandColour.ModalOverlayBackground;
			});

			title = CreateView<ILabel>(view => { 
				view.HorizontalGravity = HorizontalGravity.Center;
				view.Font = BrandFont.Light(BrandFontSize.TitleMedium);
				view.TextColour = BrandColour.TextOnBackground;
				view.Text = titleText;
			});
			infoText = CreateView<ILabel>(view => {
				view.HorizontalGravity = HorizontalGravity.Center;
				view.Font = BrandFont.Semibold(BrandFontSize.SubtitleSmall);
				view.TextColour = BrandColour.TextMutedOnBackground;
				view.MaximumLines = 0;
				view.Text = messageText;
			});
		}

		/// <summary>
		/// Detaches the handlers attached in OnViewLoadedShared before the base unload runs.
		/// </summary>
		public override void OnViewUnloadedShared() {
			closeButton.Actioned -= CloseButtonTapped;
			scanButton.Actioned -= ScanButtonTapped;

			base.OnViewUnloadedShared();
		}

		private void CloseButtonTapped(object sender, EventArgs e) {
			DismissController();
		}
		/// <summary>
		/// The scan button does the same as the close button here: both just dismiss the overlay.
		/// </summary>
		private void ScanButtonTapped(object sender, EventArgs e) {
			DismissController();
		}

		public override void OnViewLoadedNative() {
			base.OnViewLoadedNative();

			// This colour shows through the screenshot layer, because that layer is drawn at 0.4
			// alpha.
			View.BackgroundColour = BrandColour.AlternateMutedAccent;

			var blurLayout = new Android.Widget.FrameLayout(Activity);

			View.AddView(blurLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			_backgroundBlur = CreateView<XImageView>(view => {
				view.Alpha = 0.4f;
			});
			// Activity?. leaves the image null when there is no activity, instead of throwing.
			_backgroundBlur.Image = Activity?.AsScreenshot();

			blurLayout.AddView(_backgroundBlur, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			var content = new Android.Widget.LinearLayout(Activity) {
				Orientation = Orientation.Vertical
			};
			View.AddView(content, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config => {
				config.Gravity = Android.Views.GravityFlags.Bottom;
			});

			// The first colour is the overlay background and the second is transparent, so with
			// BottomTop the gradient is solid at the bottom and fades out toward the top.
			int[] colors = { Extensions.AndroidColourInt(BrandColour.ModalOverlayBackground), Extensions.AndroidColourInt(Colour.Transparent) };
			var gradient = new Android.Graphics.Drawables.GradientDrawable();
			gradient.SetOrientation(Android.Graphics.Drawables.GradientDrawable.Orientation.BottomTop);
			gradient.SetColors(colors);

			gradientBackground.AsNative().SetBackgroundDrawable(gradient);

			// The gradient takes 60% of the screen height and the solid band below it takes 40%,
			// so together they fill the screen; for a ScreenHeight of 800 this gives dp(480) and
			// dp(320), and the band continues the gradient's opaque end.
			content.AddView(gradientBackground.AsNative(), ViewGroup.LayoutParams.MatchParent, DroidExtensions.dp(Constants.ScreenHeight * 0.6f));

			content.AddView(blackBackground.AsNative(), ViewGroup.LayoutParams.MatchParent, DroidExtensions.dp(Constants.ScreenHeight * 0.4f));

			// The close button is added after the backdrop layers, so it draws above them, pinned
			// to the top-right corner inside the side margins.
			View.AddView(closeButton.AsNative(), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, config => {
				config.Gravity = Android.Views.GravityFlags.Top | Android.Views.GravityFlags.Right;
				config.SetMargins(0, Constants.SideMargin, Constants.SideMargin, 0);
			});

			var mainContent = new Android.Widget.LinearLayout(Activity) {
				Orientation = Orientation.Vertical
			};
			// This column is added last, so it sits on top of every earlier layer and takes the
			// full size.
			View.AddView(mainContent, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			// Only the icon (weight 5) and the title (weight 1) carry weight, so spare height is
			// split 5:1 between them: 600 px spare gives 500 to the icon and 100 to the title,
			// which pushes the message and button toward the bottom.
			mainContent.AddView(warningIcon.AsNative(), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, config => {
				config.Gravity = Android.Views.GravityFlags.Center;
				config.Weight = 5;
			});
			mainContent.AddView(title.AsNative(), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, config => {
				config.Gravity = Android.Views.GravityFlags.CenterHorizontal;
				config.SetMargins(DroidExtensions.dp(10), DroidExtensions.dp(10), DroidExtensions.dp(10), 0);
				config.Weight = 1;
			});
			mainContent.AddView(infoText.AsNative(), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, config => {
				config.Gravity = Android.Views.GravityFlags.CenterHorizontal;
				config.SetMargins(Constants.PaddingHalved, Constants.PaddingHalved, Constants.PaddingHalved, 0);
			});
			mainContent.AddView(scanButton, ViewGroup.LayoutParams.MatchParent, BigButton.DefaultHeight, config => {
				config.Gravity = Android.Views.GravityFlags.CenterHorizontal;
				config.SetMargins(Constants.Padding, Constants.PaddingHalved, Constants.Padding, Constants.Padding);
			});
		}
	}
}
