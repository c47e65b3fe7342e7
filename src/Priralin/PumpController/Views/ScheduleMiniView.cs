/*
 * Draws a small bar chart of schedule values, with one column per entry of the data array. Exactly
 * 24 entries are treated as hours and labelled every six hours, plus a trailing label. Any other
 * length is labelled with a day name every 24 entries. Each column is a FrameLayout holding a
 * background bar with a data bar on top, and a value is shown by shifting the data bar down by the
 * amount it falls below 10. UpdateColumn moves one bar in place, while Reload removes every view
 * and runs InitialiseMiniView again.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using static WelbeBex.Xplat.UI.Droid.DroidExtensions;
using System.Globalization;

namespace Priralin.PumpController.Views
{
    public class ScheduleMiniView : LinearLayout
    {
        /// <summary>
        /// This holds the caller's array itself, so UpdateColumn writes new speeds into that array.
        /// </summary>
        private int[] data;
        private static readonly int labelHeight = DroidExtensions.dp(15);
        private ILabel[] _timeLabels;

        private LinearLayout mainLLayout;
        private LinearLayout barsHolderHorizontal;
        private LinearLayout labelHolderLL;

        private IContainerView[] _backgroundBars;
        private IContainerView[] _dataBars;
        private FrameLayout[] _barHolders;

        private float barWidthScale;

        public ScheduleMiniView(Context context, int[] data) : base(context)
        {
            InitialiseMiniView(context, data);
        }

        public void InitialiseMiniView(Context context, int[] data)
        {
            SetBackgroundColor(Colour.Transparent);

            this.data = data;

            var hourly = data.Length == 24;

            barWidthScale = 1f / data.Length;

            var spacingScale = hourly ? 0.1f : 0.2f;

            int items = data.Length;

            float widthMultiple = 32f;

            // SideMargin is divided by dp(1) to turn it into dp before both margins are
            // subtracted. The sizes below are worked out in dp and converted with dp only when
            // they are applied.
            int usableWidth = Constants.ScreenWidth - (2 * (Constants.SideMargin / DroidExtensions.dp(1)));

            // This is the gap as a fraction of the usable width when each gap is spacingScale
            // times a bar: items bars plus items − 1 gaps add up to items + (items −
            // 1)·spacingScale bar widths. For 24 hourly items that is 0.1 / 26.3 ≈ 0.0038. With
            // 328 dp usable, this gives 1.25, floored to a 1 dp gap and 23 dp of gaps in total.
            float scaleWidth = spacingScale / (items * spacingScale + items - spacingScale);

            float roundedWidth = (float)Math.Floor(scaleWidth * usableWidth);

            float totalGapWidth = roundedWidth * (items - 1);

            // The bar width is rounded down to a multiple of 1/32 dp. In the example, (328 − 23) /
            // 24 = 12.71, and ×32 = 406.7, which floors to 406 and gives 12.6875 dp.
            var barWidthDp = DroidExtensions.dp((float)(Math.Floor((usableWidth - totalGapWidth) / items * widthMultiple) / widthMultiple));
            var spacingDp = DroidExtensions.dp(roundedWidth);

            _barHolders = new FrameLayout[items];
            _backgroundBars = new IContainerView[items];
            _dataBars = new IContainerView[items];
            // Hourly charts need five labels (hours 0, 6, 12 and 18, plus the trailing one). Day
            // charts need one per day, up to seven.
            _timeLabels = new ILabel[ hourly ? 5 : 7];

            mainLLayout = new LinearLayout(context)
            {
                Orientation = Orientation.Vertical,
                WeightSum = 2,
            };
            AddView(mainLLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            // WeightSum equals the column count and every column gets weight 1, so the columns
            // share the width equally.
            barsHolderHorizontal = new LinearLayout(context)
            {
                Orientation = Orientation.Horizontal,
                WeightSum = items,
                ClipToOutline = true
            };

            mainLLayout.AddView(barsHolderHorizontal, ViewGroup.LayoutParams.MatchParent, DroidExtensions.dp(BarHolderHeight()), config =>
            {
                config.Weight = 1;
            });

            labelHolderLL = new LinearLayout(context)
            {
                Orientation = Orientation.Horizontal
            };
            mainLLayout.AddView(labelHolderLL, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
            {
                config.Weight = 1;
                config.TopMargin = DroidExtensions.dp(1);
            });


            var abbrevDayNames = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;

            for (int hour = 0; hour < items; hour++)
            {
                var singleBarLayout = new FrameLayout(context);

                // Each holder is twice the row height plus 2. A bar filling it therefore still
                // reaches past the bottom of the row after being shifted down by up to a full row
                // height.
                barsHolderHorizontal.AddView(singleBarLayout, ViewGroup.LayoutParams.WrapContent, (DroidExtensions.dp(BarHolderHeight()) + 1) * 2, config =>
                {
                    config.Weight = 1;
                });

                _barHolders[hour] = singleBarLayout;

                this.CreateView<IContainerView>((IContainerView view) =>
                {
                    view.BackgroundColour = BrandColour.DonutChart;
                    singleBarLayout.AddView(view.AsNative(), barWidthDp - (24 * spacingDp / 23), ViewGroup.LayoutParams.MatchParent, config =>
                    {
                        config.SetMargins(0, 0, spacingDp, 0);
                    });

                    _backgroundBars[hour] = view;
                });

                // The background bar was added first, so this data bar, with the same size and
                // right-hand gap, is drawn on top of it.
                this.CreateView<IContainerView>(view =>
                {
                    view.BackgroundColour = BrandColour.Primary;
                    singleBarLayout.AddView(view.AsNative(), barWidthDp - (24 * spacingDp / 23), ViewGroup.LayoutParams.MatchParent, config =>
                    {
                        config.SetMargins(0, 0, spacingDp, 0);
                    });

                    _dataBars[hour] = view;
                });

                // Hour labels fill slots 0–3 at hours 0, 6, 12 and 18, and hour 0 is left-aligned.
                // The day branch is reached only for non-hourly data, because hour 0 of hourly
                // data already matches here.
                if (hourly && hour % 6 == 0)
                {
                    this.CreateView<ILabel>(view =>
                    {
                        view.Text = BrandUtils.GetHourString(hour);
                        view.TextColour = BrandColour.MutedAccent;
                        view.Font = BrandFont.Regular(12);

                        view.VerticalGravity = VerticalGravity.Center;
                        view.HorizontalGravity = hour == 0 ? HorizontalGravity.Left : HorizontalGravity.Center;

                        labelHolderLL.AddView(view.AsNative(), ViewGroup.LayoutParams.WrapContent, labelHeight, config =>
                        {
                            config.Weight = 1;
                            config.SetMargins(0, 0, DroidExtensions.dp(4), 0);
                        });

                        _timeLabels[hour / 6] = view;
                    });
                } 
                else if (hour % 24 == 0)
                {
                    this.CreateView<ILabel>(view =>
                    {
                        // The entry index divided by 24 picks the culture's abbreviated day name,
                        // where index 0 is Sunday in .NET's list. Upper-casing and dropping dots
                        // turns an abbreviation like "Mon." into "MON".
                        if (hour / 24 < 7 && hour / 24 >= 0)
                        {
                            view.Text = $"{abbrevDayNames[hour / 24].ToUpper().Replace(".", "")}";
                        }

                        view.TextColour = BrandColour.MutedAccent;
                        view.Font = BrandFont.Regular(10);

                        view.VerticalGravity = VerticalGravity.Center;
                        view.HorizontalGravity = HorizontalGravity.Center;

                        labelHolderLL.AddView(view.AsNative(), ViewGroup.LayoutParams.WrapContent, labelHeight, config =>
                        {
                            config.Weight = 1;
                            config.SetMargins(0, 0, 0, 0);
                        });

                        _timeLabels[hour / 24] = view;
                    });
                }

                // A value of 10 leaves the bar with no offset. Each step below 10 lowers it by a
                // tenth of the bar height, so a value of 4 with a 50 dp bar height shifts it 30 dp
                // down. A value of 0 hides the data bar instead.
                _dataBars[hour].AsNative().TranslationY = DroidExtensions.dp((10 - data[hour]) / 10.0f * BarHolderHeight());

                if (data[hour] == 0)
                    _dataBars[hour].AsNative().Visibility = ViewStates.Invisible;
                else
                    _dataBars[hour].AsNative().Visibility = ViewStates.Visible;
            }

            // Adding this after the loop puts the trailing label last in the row, right-aligned in
            // slot 4.
            if (hourly)
            {
                this.CreateView<ILabel>(view =>
                {
                    view.Text = BrandUtils.GetExtraHourString();
                    view.TextColour = BrandColour.MutedAccent;
                    view.Font = BrandFont.Regular(12);

                    view.VerticalGravity = VerticalGravity.Center;
                    view.HorizontalGravity = HorizontalGravity.Right;

                    labelHolderLL.AddView(view.AsNative(), ViewGroup.LayoutParams.WrapContent, labelHeight, config =>
                    {
                        config.Weight = 1;
                        config.SetMargins(0, 0, 0, 0);
                    });

                    _timeLabels[4] = view;
                });
            }
        }

        public static int ViewHeight()
        {
            // Subtracts from the screen height the collection view with half padding, the
            // segmented control with its two side margins, the days bar and the status bar. The
            // result is divided by dp(1) so it comes back as a count of dp.
            return (DroidExtensions.dp(Constants.ScreenHeight) - ((int)CollectionView.ViewHeight() + Constants.PaddingHalved) - (XSegmentedControl.DefaultHeight + (2 * Constants.SideMargin)) - (DaysBar.DefaultHeight) - Constants.StatusBarHeight) / DroidExtensions.dp(1);
        }

        private static int BarHolderHeight()
        {
            // The chart height minus the label row and a further 10 dp, again as a count of dp.
            // Both the row height and the bar offsets are derived from it.
            return (DroidExtensions.dp(ViewHeight()) - labelHeight - DroidExtensions.dp(10)) / (DroidExtensions.dp(1));
        }

        public void UpdateColumn(int column, int newSpeed)
        {
            // column must be a valid index into data, or the array access throws
            // IndexOutOfRangeException.
            data[column] = newSpeed;

            // The same offset as the initial layout gives the bar.
            _dataBars[column].AsNative().TranslationY = DroidExtensions.dp((10 - data[column]) / 10.0f * BarHolderHeight());

            if (data[column] == 0)
                _dataBars[column].AsNative().Visibility = ViewStates.Invisible;
            else
                _dataBars[column].AsNative().Visibility = ViewStates.Visible;
        }

        public void Reload(Context context, int[] data)
        {
            // Views are detached from the innermost outwards using the old arrays. Only then does
            // InitialiseMiniView replace every array and rebuild the layout from the new data.
            for (int i = 0; i < _backgroundBars.Length; i++)
            {
                var dataBar = _dataBars[i].AsNative<XContainerView>();
                _barHolders[i].RemoveView(dataBar);

                var bgBar = _backgroundBars[i].AsNative<XContainerView>();
                _barHolders[i].RemoveView(bgBar);
            }

            foreach (var timeLabel in _timeLabels)
            {
                var label = timeLabel.AsNative<XLabel>();
                labelHolderLL.RemoveView(label);
            }

            foreach (var barholder in _barHolders)
            {
                barsHolderHorizontal.RemoveView(barholder);
            }

            mainLLayout.RemoveView(labelHolderLL);
            mainLLayout.RemoveView(barsHolderHorizontal);

            RemoveView(mainLLayout);

            InitialiseMiniView(context, data);
        }
    }
}
