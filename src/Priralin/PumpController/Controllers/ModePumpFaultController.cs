/*
 * Shows a pump fault screen: a red warning symbol, then a title and a message passed to the
 * constructor, stacked and centred. OnViewLoadedShared must run before OnViewLoadedNative. The
 * first builds the three cross-platform views into the fields, and the second wraps each one as an
 * Android view and places it. The native layout puts a vertical LinearLayout inside a ScrollView,
 * so a long message can be scrolled rather than cut off.
 */
using System;
using Android.App;
using Android.Content;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Android.Widget;
using Android.Views;
using DroidExtensions = WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace Priralin.PumpController.Controllers
{
	public class ModePumpFaultController : ViewController
    {
        private IImageView warningSign;
        private ILabel titleLabel;
        private ILabel failureInfo;

        /// <summary>
        /// Both strings are held from the constructor until the views are built. Neither is
        /// checked, so a null title or message throws when its Replace runs.
        /// </summary>
        string _title;
        string _message;

        public ModePumpFaultController(Activity activity, string title, string message) : base(activity)
        {
            _title = title;
            _message = message;
        }

        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();

            warningSign = this.CreateView<IImageView>(view =>
            {
                view.Image = Image.FromBundle("warning_symbol_red");
                view.ScaleMode = ImageScaleMode.FillHeight;
                view.IsHidden = false;

            });

            titleLabel = this.CreateView<ILabel>(view =>
            {
                view.Font = BrandFont.Semibold(BrandFontSize.TitleSmall);
                view.TextColour = BrandColour.TextOnBackground;
                view.HorizontalGravity = HorizontalGravity.Center;
                // Turns each literal "/n" (slash, not backslash) into a line break, so
                // "Pump/nFault" shows as two lines. MaximumLines then limits the title to two
                // lines.
                view.Text = _title.Replace("/n", Environment.NewLine);
                view.MaximumLines = 2;


            });


            failureInfo = this.CreateView<ILabel>(view =>
            {
                view.Font = BrandFont.Regular(BrandFontSize.CaptionLarge);
                view.MaximumLines = 0;
                view.TextColour = BrandColour.TextMutedOnBackground;
                // The message gets the same "/n" conversion as the title, but MaximumLines is set
                // to 0 here instead of 2.
                view.Text = _message.Replace("/n", Environment.NewLine);
                view.HorizontalGravity = HorizontalGravity.Center;
            });
        }

        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();

            var scroll = new ScrollView(Activity);
            // The scroll view fills the controller's view.
            this.View.AddView(scroll, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            var verticalStack = new LinearLayout(Activity);
            verticalStack.Orientation = Orientation.Vertical;
            // In the AddView calls below, -1 and -2 are Android's MATCH_PARENT and WRAP_CONTENT
            // values. The stack itself spans the full width of the scroll view.
            scroll.AddView(verticalStack, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);


            verticalStack.AddView(warningSign.AsNative(nativeView =>
            {

            }), -1, -1, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                // The negative top margin, 45 dp converted to pixels, pulls the warning symbol
                // upward past the top of the stack. The side and bottom margins are passed as the
                // Constants values without dp conversion.
                var topMargin = -DroidExtensions.dp(45);
                config.SetMargins(Constants.SideMargin, topMargin , Constants.SideMargin, Constants.PaddingHalved);
            });

            // The title wraps its content, so a title of two lines is given the height of both.
            verticalStack.AddView(titleLabel.AsNative(nativeView =>
            {

            }), -1, -2, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.SideMargin, Constants.PaddingHalved, Constants.SideMargin, Constants.PaddingHalved);
            });

            verticalStack.AddView(failureInfo.AsNative(nativeView =>
            {

            }), -1, -1, config =>
            {
                // The message uses the same side margins and half-padding gaps as the title, so
                // both text blocks line up at the same edges.
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.SideMargin, Constants.PaddingHalved, Constants.SideMargin, Constants.PaddingHalved);

            });
        }
    }
}
