/*
 * Draws a ring gauge: a full background circle with a progress arc over it, plus a centred speed
 * number and a flow-rate line below it. The constructor takes the fraction from currentValue over
 * maxValue and builds the labels. Update rereads PumpSettings.CurrentManualSpeed to refresh both
 * labels and the fraction, then invalidates so OnDraw redraws the arc. UpdateNumber changes only
 * the number, to the desired speed. OnMeasure makes the view square.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace Priralin.PumpController.Views
{
    public class DonutChart : LinearLayout
    {
        /// <summary>
        /// Stroke width in pixels, shared by both paints and used to inset the drawing so the
        /// stroke, centred on its path, stays inside the view.
        /// </summary>
        private float strokeWidth = 6.dp();
        private Android.Graphics.Paint borderPaint = new Android.Graphics.Paint(PaintFlags.AntiAlias);
        private Android.Graphics.Paint borderProgressPaint = new Android.Graphics.Paint(PaintFlags.AntiAlias);

        private bool isAnimated = false;
        private XLabel numberLabel;
        private XLabel bottomLabel;
        private LinearLayout labelContainer;

        /// <summary>
        /// Fraction of the ring to fill. For example, currentValue 30 and maxValue 100 give 0.3,
        /// which draws a 108 degree arc.
        /// </summary>
        private float percentage;
        /// <summary>
        /// Latest animator value, from 0 to 1. It scales the arc only while isAnimated is true.
        /// </summary>
        private float animationProgress;
        private float maxValue;

        public DonutChart(Context context, int maxValue, int currentValue) : base(context)
        {
            // calculate the percentage
            this.percentage = ((float)currentValue) / ((float)maxValue);
            this.maxValue = (float)maxValue;

            // Setup paint for the ring
            this.borderPaint.Color = (Android.Graphics.Color)BrandColour.DonutChart;
            this.borderPaint.SetStyle(Paint.Style.Stroke);
            this.borderPaint.StrokeWidth = this.strokeWidth;

            // Setup paint for the progress
            this.borderProgressPaint.Color = (Android.Graphics.Color)BrandColour.DonutSegment;
            this.borderProgressPaint.SetStyle(Paint.Style.Stroke);
            this.borderProgressPaint.StrokeWidth = this.strokeWidth;

            // Android view groups skip OnDraw by default, so without this the ring would not be
            // painted.
            this.SetWillNotDraw(false);

            this.Orientation = Orientation.Horizontal;

            this.numberLabel = new XLabel(context);
            this.numberLabel.Font = BrandFont.Light(BrandFontSize.DonutTitle);
            this.numberLabel.Text = currentValue.ToString();
            this.numberLabel.TextColour = BrandColour.TextOnBackground;

            // Stores Unknown in Settings when no model is set, so the .Value read below cannot
            // throw on an empty nullable. The stored value stays after this call.
            if (!Settings.PumpModel.HasValue)
            {
                Settings.PumpModel = PumpSettings.PumpModel.Unknown;
            }
            // Uses the default number format here, while Update uses "##0.#", so the first text
            // can show more decimals than later updates.
            var flowRate = PumpSettings.GetFlowRate(Settings.PumpModel.Value, currentValue).ToString();
            var flowUnit = PumpSettings.GetNameForFlowUnits(Settings.FlowUnits ?? 0);
            this.bottomLabel = new XLabel(context);
            this.bottomLabel.Font = BrandFont.Light(BrandFontSize.DonutSubtitle);
            this.bottomLabel.Text = flowRate + " " + flowUnit;
            this.bottomLabel.TextColour = BrandColour.TextMutedOnBackground;

            this.labelContainer = new LinearLayout(context);
            this.labelContainer.Orientation = Orientation.Vertical;
            // The container fills the width so each label can centre horizontally, and it is
            // centred vertically inside the ring.
            this.AddView(
                this.labelContainer,
                Sizing.Match,
                Sizing.Wrap,
                (config) =>
                {
                    config.Gravity = GravityFlags.CenterVertical;
                }
            );
            this.labelContainer.AddView(
                this.numberLabel,
                Sizing.Wrap,
                Sizing.Wrap,
                (config) =>
                {
                    config.Gravity = GravityFlags.CenterHorizontal;
                }
            );
            this.labelContainer.AddView(
                this.bottomLabel,
                Sizing.Wrap,
                Sizing.Wrap,
                (config) =>
                {
                    config.Gravity = GravityFlags.CenterHorizontal;
                }
            );

            if(this.isAnimated)
            {
                this.AnimatePercentage();
            }
        }

        public void Update()
        {
            numberLabel.Text = PumpSettings.CurrentManualSpeed.ToString();
            var flowUnit = PumpSettings.GetNameForFlowUnits(Settings.FlowUnits ?? 0);
            if (!Settings.PumpModel.HasValue)
            {
                Settings.PumpModel = PumpSettings.PumpModel.Unknown;
            }
            var flowRate = PumpSettings.GetFlowRate(Settings.PumpModel.Value, PumpSettings.CurrentManualSpeed);
            // The custom format keeps one leading digit: a flow of 0 shows as 0, and 12.34 shows
            // as 12.3.
            bottomLabel.Text = $"{flowRate:##0.#}" + " " + flowUnit;

            // Divides by the maxValue captured in the constructor.
            this.percentage = ((float)PumpSettings.CurrentManualSpeed) / this.maxValue;

            this.Invalidate();
        }

        public void UpdateNumber()
        {
            numberLabel.Text = PumpSettings.DesiredManualSpeed.ToString();
        }

        /// <summary>
        /// Converts by multiplying by pi over 180, so 180 gives pi.
        /// </summary>
        public static float DegreesToRadians(float degrees)
        {
            return (float)((degrees) * (Math.PI / 180.0f));
        }

        /// <summary>
        /// Runs a 1000 ms ease-in-ease-out animation from 0 to 1. Each frame stores the value and
        /// invalidates, so the arc grows when isAnimated is set.
        /// </summary>
        public void AnimatePercentage()
        {
            float[] fractions = { 0.0f, 1.0f };
            var animator = ValueAnimator.OfFloat(fractions);
            animator.SetDuration(1000);
            animator.SetInterpolator(new AccelerateDecelerateInterpolator());
            animator.Update += (sender, a) =>
            {
                this.animationProgress = (float)a.Animation.AnimatedValue;

                this.Invalidate();
            };
            animator.Start();
        }
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            // Uses the measured height as the width, so the circle is not stretched.
            this.SetMeasuredDimension(this.MeasuredHeight, this.MeasuredHeight);
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Draw the ring
            canvas.DrawCircle(this.Width / 2, this.Height / 2, (this.Height - strokeWidth) / 2, this.borderPaint);

            // Draw the percentage
            canvas.DrawArc(
                new RectF(
                    0 + (strokeWidth / 2),
                    0 + (strokeWidth / 2),
                    this.Width - (strokeWidth / 2),
                    this.Height - (strokeWidth / 2)
                ),
                270,
                360 * this.percentage * (this.isAnimated ? this.animationProgress : 1),
                false,
                this.borderProgressPaint
            );
        }
    }
}
