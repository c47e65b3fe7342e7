/*
 * A schedule-grid cell that shows a single hour label. The constructor builds the label before
 * adding it to the cell. Configure sets its text from the bound Data, which is expected to be an
 * hour number.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using static WelbeBex.Xplat.UI.Colour;
using static WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace Priralin.PumpController.Views
{
    public class ScheduleHourItem : CollectionViewItem
    {
        public override void Configure()
        {
            // Data that is null or not an int falls back to hour 0. For non-negative input the
            // modulo keeps the hour within 0–23, so a value of 25 shows the label for hour 1.
            var hour = Data as int? ?? 0;
            hourLabel.Text = BrandUtils.GetHourString(hour % 24);
        }

        public override void Unbind()
        {
        }

        public ScheduleHourItem(Context context) : base(context)
        {
            // This has to run first, because the AddView call below reads hourLabel, which stays
            // null until InitialiseViews assigns it.
            InitialiseViews();


            // Label is 44 dp wide, the same as ScheduleItemView.ItemWidth, so it lines up with the
            // cells.
            View.AddView(hourLabel.AsNative(), ScheduleItemView.ItemWidth, ViewGroup.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(0, 0, 0, 0);
            });
        }

        public override void ConfigureNative()
        {
        }

        private ILabel hourLabel { get; set; }

        private void InitialiseViews()
        {
            hourLabel = this.CreateView<ILabel>(view =>
           {
               view.Font = BrandFont.Regular(10);
               view.TextColour = BrandColour.MutedAccent;
               view.HorizontalGravity = HorizontalGravity.Center;
               view.VerticalGravity = VerticalGravity.Center;
               view.BackgroundColour = Transparent;
           });
        }
    }
}
