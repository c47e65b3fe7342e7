/*
 * Draws a pill-shaped bordered button with two colour schemes: filled, and outlined when not
 * filled. A filled button also gets an inner rounded border, whose path is rebuilt on each size
 * change and drawn in OnDraw. Setting Filled, IsDebugConsoleButton or Selected reapplies colours
 * directly. Deselecting restores the scheme from SetFilledState, or from SetDebugButton for
 * debug-console buttons. A hidden spinner child can be shown and started, or stopped and hidden,
 * on the main thread.
 */
using System;
using Android.Content;
using Android.Graphics;
using WelbeBex.Xplat;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace Priralin.PumpController.Views
{
    public class BigButton : XTextButton
    {
        /// <summary>
        /// Pixel value for 45 density-independent units; ConfigureDefaults also derives the corner
        /// radius from it.
        /// </summary>
        public static readonly int DefaultHeight = 45.dp();

        // - Externals -

        bool _filled;

        /// <summary>
        /// Each assignment reapplies the full filled or outlined scheme, so colours set by hand
        /// before it are overwritten.
        /// </summary>
        public bool Filled
        {
            get
            {
                return _filled;
            }
            set
            {
                _filled = value;
                SetFilledState();
            }
        }
        bool _isDebugConsoleButton;

        /// <summary>
        /// Setting this applies the debug scheme at once. The Selected setter also checks it to
        /// choose the selection styling.
        /// </summary>
        public bool IsDebugConsoleButton
        {
            get
            {
                return _isDebugConsoleButton;
            }
            set
            {
                _isDebugConsoleButton = value;
                SetDebugButton();
            }
        }


        /// <summary>
        /// Colour of the inner border stroke. The setter copies it into innerBorderPaint, which is
        /// read on the next draw.
        /// </summary>
        Colour _innerBorderColour = BrandColour.Background;

        public Colour InnerBorderColour
        {
            get
            {
                return _innerBorderColour;
            }
            set
            {
                _innerBorderColour = value;
                SetInnerBorderColourNative();
            }
        }

        // - Initialize -


        WelbeBex.Xplat.UI.ISpinner spinner;

        /// <summary>
        /// The spinner starts hidden in the primary colour, and StartSpinner and StopSpinner toggle
        /// it.
        /// </summary>
        void InitialiseViews()
        {
            this.spinner = this.CreateView<WelbeBex.Xplat.UI.ISpinner>(view =>
            {
                view.Colour = BrandColour.Primary;
                view.IsHidden = true;
            });
        }

        /// <summary>
        /// Applies the same colour scheme as SetFilledState and also uppercases any existing text.
        /// The highlighted colours are the inverse of the normal ones, so a press swaps background
        /// and text.
        /// </summary>
        public override void ConfigureDefaults()
        {
            base.ConfigureDefaults();

            this.BorderWidth = 1;
            // Half the default height gives fully rounded ends for a button of DefaultHeight.
            this.CornerRadius = DefaultHeight / 2f;
            this.Text = this.Text?.ToUpper();
            this.Font = BrandFont.Bold(BrandFontSize.ButtonTitle);
            this.BorderColour = Filled ? WelbeBex.Xplat.UI.Colour.Transparent : BrandColour.Primary;
            this.TextColour = Filled ? BrandColour.TextOnPrimary : BrandColour.TextOnBackground;
            this.HighlightedTextColour = Filled ? BrandColour.TextOnBackground : BrandColour.TextOnPrimary;
            this.BackgroundColour = Filled ? BrandColour.Primary : WelbeBex.Xplat.UI.Colour.Transparent;
            this.HighlightedBackgroundColour = Filled ? WelbeBex.Xplat.UI.Colour.Transparent : BrandColour.Primary;
        }

        /// <summary>
        /// Filled gives a primary background with a transparent border; outlined gives a
        /// transparent background with a primary border. Invalidate makes the change visible.
        /// </summary>
        void SetFilledState()
        {
            this.BorderWidth = 1;
            this.BorderColour = Filled ? WelbeBex.Xplat.UI.Colour.Transparent : BrandColour.Primary;
            this.TextColour = Filled ? BrandColour.TextOnPrimary : BrandColour.TextOnBackground;
            this.HighlightedTextColour = Filled ? BrandColour.TextOnBackground : BrandColour.TextOnPrimary;
            this.BackgroundColour = Filled ? BrandColour.Primary : WelbeBex.Xplat.UI.Colour.Transparent;
            this.HighlightedBackgroundColour = Filled ? WelbeBex.Xplat.UI.Colour.Transparent : BrandColour.Primary;

            this.Invalidate();
        }

        /// <summary>
        /// Border width drops to 0. Border and background depend on IsDebugConsoleButton, while the
        /// text colours still follow Filled.
        /// </summary>
        void SetDebugButton()
        {
            this.BorderWidth = 0;
            this.BorderColour = IsDebugConsoleButton ? WelbeBex.Xplat.UI.Colour.Transparent : BrandColour.Primary;
            this.TextColour = Filled ? BrandColour.TextOnPrimary : BrandColour.TextOnBackground;
            this.HighlightedTextColour = Filled ? BrandColour.TextOnBackground : BrandColour.TextOnPrimary;
            this.BackgroundColour = IsDebugConsoleButton ? WelbeBex.Xplat.UI.Colour.Transparent : BrandColour.Primary;
            this.HighlightedBackgroundColour = IsDebugConsoleButton ? BrandColour.Primary : WelbeBex.Xplat.UI.Colour.Transparent;

            this.Invalidate();
        }


        // - Interface -

        public void StartSpinner()
        {
            // Both spinner calls run through Async.DoOnMain, so callers may use them from any
            // thread.
            Async.DoOnMain(() =>
            {
                spinner.IsHidden = false;
                spinner.Start();
            });
        }

        public void StopSpinner()
        {
            Async.DoOnMain(() =>
            {
                spinner.IsHidden = true;
                spinner.Stop();
            });
        }

        public WelbeBex.Xplat.UI.ISpinner GetSpinner()
        {
            return spinner;
        }

        /// <summary>
        /// The inner border paint is set up here rather than in a field initializer; OnSizeChanged
        /// and OnDraw rely on innerBorderPath and innerBorderPaint existing.
        /// </summary>
        public BigButton(Context context) : base(context)
        {
            InitialiseViews();

            innerBorderPath = new Android.Graphics.Path();
            innerBorderPaint = new Paint();
            innerBorderPaint.SetStyle(Paint.Style.Stroke);
            innerBorderPaint.Color = (Android.Graphics.Color)InnerBorderColour;
            innerBorderPaint.StrokeWidth = 2.dp();

            this.TextAlignment = Android.Views.TextAlignment.Center;
        }

        // - Draw -

        private Android.Graphics.Path innerBorderPath;
        private Android.Graphics.Paint innerBorderPaint;

        /// <summary>
        /// Rebuilds the inner border path from the new size. Example: if 2.dp() is 4 pixels and the
        /// view is 200 by 90, the rectangle runs from 8,8 to 192,82 with corner radius 90/2 - 4 =
        /// 41.
        /// </summary>
        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            innerBorderPath.Reset();
            var borderWidth = 2.dp();
            var cornerRadius = h / 2 - borderWidth;
            innerBorderPath.AddRoundRect(
                    new Android.Graphics.RectF(
                        borderWidth * 2,
                        borderWidth * 2,
                        w - (borderWidth * 2),
                        h - (borderWidth * 2)
                    ),
                    cornerRadius, cornerRadius, Android.Graphics.Path.Direction.Cw);
            innerBorderPath.Close();
        }

        /// <summary>
        /// The inner border is drawn over the base content only when the button is filled. Save and
        /// RestoreToCount keep canvas state from leaking to later drawing.
        /// </summary>
        protected override void OnDraw(Android.Graphics.Canvas canvas)
        {
            var save = canvas.Save();
            base.OnDraw(canvas);
            if (_filled)
            {
                canvas.DrawPath(innerBorderPath, innerBorderPaint);
            }
            canvas.RestoreToCount(save);
        }

        // - Selected -
        public override bool Selected
        {
            get
            {
                return base.Selected;
            }
            // The whole update, including base.Selected, runs inside Async.DoOnMain. Selecting a
            // normal button gives it a 2-unit BigButtonSelectedBorder on a transparent background.
            // Selecting a debug button only recolours the text and inner border to MutedAccent.
            set
            {
                Async.DoOnMain(() =>
                {
                    base.Selected = value;
                    if (value)
                    {
                        if (IsDebugConsoleButton)
                        {
                            this.TextColour = BrandColour.MutedAccent;
                            innerBorderPaint.Color = (Android.Graphics.Color)BrandColour.MutedAccent;
                        }
                        else
                        {
                            this.BorderColour = BrandColour.BigButtonSelectedBorder;
                            this.BorderWidth = 2;
                            this.TextColour = BrandColour.TextOnBackground;
                            this.HighlightedTextColour = BrandColour.TextOnBackground;
                            this.BackgroundColour = WelbeBex.Xplat.UI.Colour.Transparent;
                            this.HighlightedBackgroundColour = WelbeBex.Xplat.UI.Colour.Transparent;
                        }
                    }
                    else
                    {
                        // Deselecting a debug button reapplies its scheme and also resets the
                        // inner border paint, which selection had turned MutedAccent.
                        if (IsDebugConsoleButton)
                        {
                            this.SetDebugButton();
                            this.SetInnerBorderColourNative();
                        }
                        else
                        {
                            this.SetFilledState();
                        }
                    }
                });
            }
        }

        private void SetInnerBorderColourNative()
        {
            innerBorderPaint.Color = (Android.Graphics.Color)InnerBorderColour;
        }
    }
}
