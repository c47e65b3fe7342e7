/*
 * Draws a narrow vertical column of integer labels running from max at the top down to min, with
 * layout weights giving each label the same height. When the range includes zero, that label shows
 * whitelabel text instead of "0".
 */
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using WelbeBex.Xplat;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace Priralin.PumpController.Views
{
    public class VerticalScale : FrameLayout
    {
        /// <summary>
        /// Matches the 15 dp column width used in the constructor.
        /// </summary>
        public readonly float DefaultWidth = 15.0f;

        private LinearLayout _container;
        private float scale;

        public VerticalScale(Android.Content.Context context, int min, int max) : base(context)
        {
            scale = 1.0f/(float)(max - min);

            var viewWidth = 15.dp();
            // WeightSum equals the label count, so min 0 and max 10 give 11 labels, each taking
            // 1/11 of the height.
            _container = new LinearLayout(context)
            {
                Orientation = Android.Widget.Orientation.Vertical,
                WeightSum = (float)(max - min + 1),
            };

            AddView(_container, viewWidth, ViewGroup.LayoutParams.MatchParent);

            for (int i = max; i >= min; i--)
            {
                // CreateView's setup callback adds each label to the container, so labels appear
                // in loop order from top to bottom.
                var label = this.CreateView<XLabel>(view => {
                    view.Font = BrandFont.Regular(10.799999f);
                    view.TextColour = BrandColour.MutedAccent;
                    view.HorizontalGravity = WelbeBex.Xplat.UI.HorizontalGravity.Centre;
                    view.VerticalGravity = WelbeBex.Xplat.UI.VerticalGravity.Centre;
                    view.Text = $"{i}";
                    _container.AddView(view.AsNative(), viewWidth, ViewGroup.LayoutParams.WrapContent, config =>
                    {
                        config.SetMargins(0, 0, 0, 0);
                        config.Weight = 1.0f;
                    });
                });
                // The zero label takes its text from Whitelabel.Strings, and when that text is
                // "Off" its font drops from 10.8 to 9.
                if (i == 0)
                {
                    label.Text = Whitelabel.Strings.VerticalScaleZeroText;
                    if (label.Text == "Off")
                    {
                        label.Font = BrandFont.Regular(9f);
                    }
                }
            }
        }
    }
}
