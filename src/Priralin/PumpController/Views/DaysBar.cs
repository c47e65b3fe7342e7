/*
 * Draws a horizontal strip of seven day boxes, each followed by its upper-cased day-name label,
 * inside one horizontal LinearLayout. The strip is kept in line with a scrolled schedule grid:
 * ScrollBox moves the whole strip and offsets the box of the first visible day. OnSizeChanged
 * rebuilds seven outline paths, and OnDraw strokes them. The seven-slot arrays are indexed by day,
 * 0 to 6.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using static WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace Priralin.PumpController.Views
{
    public class DaysBar : XContainerView
    {
        /// <summary>
        /// This is static and computed once, in pixels. Each box and each label uses it as its
        /// height.
        /// </summary>
        public static int DefaultHeight = 18.dp();

        private LinearLayout dayBarHolder;
        private NestedScrollView[] dayBoxes = new NestedScrollView[7];
        private Path[] boxPaths = new Path[7];
        private Paint[] boxPaints = new Paint[7];
        private float[] dayLabelOffsets = new float[7];
        private ILabel[] dayLabels = new ILabel[7];
        private readonly int borderWidth = 2.dp();

        public DaysBar(Context context) : base(context)
        {
         	dayBarHolder = new LinearLayout(context) { Orientation = Orientation.Horizontal };
            this.AddView(dayBarHolder, 
                Sizing.Wrap, Sizing.Wrap, 
                (FrameLayout.LayoutParams config) => config.SetMargins(0, 0, 0, 0));

            var decoratedHeight = DefaultHeight - 2.dp();
            for (var day = 0; day < 7; day++)
            {
                boxPaths[day] = new Path();
                boxPaints[day] = new Paint();
                boxPaints[day].SetStyle(Paint.Style.Stroke);
                boxPaints[day].Color = (Color)BrandColour.AlternateMutedAccent;
                boxPaints[day].StrokeWidth = 1.dp();
                var scrollView = new NestedScrollView(context);
                // Each box is 24 schedule items wide, matching one day of hourly items in the
                // grid.
                dayBarHolder.AddView(scrollView, DayBoxWidth(), DefaultHeight);
                dayBoxes[day] = scrollView;

                // The label is added to the holder straight after its box, so the holder's
                // children alternate box, label, box, label.
                this.CreateView<ILabel>(view => {
                    view.HorizontalGravity = HorizontalGravity.Left;
                    view.VerticalGravity = VerticalGravity.Centre;
                    view.TextColour = BrandColour.MutedAccent;
                    view.Text = Models.Schedule.GetNameForDoW(day).ToUpper();
                    view.Font = BrandFont.Regular(BrandFontSize.BodySmall);
                    dayBarHolder.AddView(view.AsNative<XLabel>(), Sizing.Wrap, DefaultHeight);
                });
            }
        }

        public void ScrollBox(int xPosition, int dayInFirstColumnOfCollectionView)
        {
            // Moves the whole strip opposite to the grid's horizontal scroll, keeping it in line
            // with the columns.
            TranslationX = -xPosition;

            // The offset is clamped to the range from -(1080 - 3d) to 0, where d is the day index.
            // For example, with d = 1 and xPosition = 1500, the raw value -(1500 - 1151) = -349
            // lies within [-1077, 0], so the box shifts left by 349. With xPosition = 0 the result
            // is clamped to 0.
            dayLabelOffsets[dayInFirstColumnOfCollectionView] = Math.Min(Math.Max(-(xPosition - dayInFirstColumnOfCollectionView * 1151f), -(1080f - dayInFirstColumnOfCollectionView * 3f)), 0f);
            // Only the named day's box is moved. The other boxes keep whatever offset they last
            // had. An index outside 0 to 6 throws.
            dayBoxes[dayInFirstColumnOfCollectionView].TranslationX = (int)dayLabelOffsets[dayInFirstColumnOfCollectionView];
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            // Every path is set to the same rectangle covering the whole view, so the seven
            // outlines overlap exactly.
            for (int i = 0; i < 7; i++)
            {
                boxPaths[i].Reset();
                boxPaths[i].AddRect(new RectF(0, 0, w, h), Path.Direction.Cw);
                boxPaths[i].Close();
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            // The canvas state is saved before drawing and restored afterwards, so nothing the
            // base draw changes leaks out.
            int save = canvas.Save();
            base.OnDraw(canvas);
            for (var dayIndex = 0; dayIndex < 7; dayIndex++)
            {
                canvas.DrawPath(boxPaths[dayIndex], boxPaints[dayIndex]);
            }
            canvas.RestoreToCount(save);
        }

        private int HourCount() => Settings.IsWeekMode ? 24 * 7 : 24;

        /// <summary>
        /// One box spans 24 hour items, each padded by a border on both sides, in pixels already.
        /// </summary>
        private int DayBoxWidth() => 24 * (ScheduleItemView.ItemWidth + 2 * borderWidth);

        public void Show(bool visible)
        {
            // Invisible hides the strip but keeps its layout space, so the views around it do not
            // shift.
            Visibility = visible ? ViewStates.Visible : ViewStates.Invisible;
        }
    }
}
