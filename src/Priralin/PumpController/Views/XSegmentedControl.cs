/*
 * Implements the segmented control as a horizontal row of SegmentButton children, each showing
 * either text or an image. A tap selects that segment, raises ValueChanged and redraws an
 * underline under it in the tint colour. Text colours and font are stored on the control and
 * copied onto every segment by UpdateSegmentsAppearance. SetItems must run before SelectedSegment
 * is assigned, because that setter indexes into the current segments.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Priralin.PumpController.Interfaces;
using WelbeBex.Xplat.UI;
using Android.Graphics;
using WelbeBex.Xplat.UI.Droid;

namespace Priralin.PumpController.Views
{
    public class XSegmentedControl : LinearLayout, ISegmentedControl, IView
    {
        /// <summary>
        /// List order matches the index used by SelectedSegment and ValueChanged.
        /// </summary>
        List<SegmentButton> segments = new List<SegmentButton>();
        /// <summary>
        /// Paints the selection underline. TintColor sets its colour, and its 2-unit stroke width
        /// also sets how far the line sits above the bottom.
        /// </summary>
        Paint paint = new Paint();

        Colour defaultTextColor = BrandColour.TextOnBackground;
        /// <summary>
        /// Stays null until SetTextColor or TintColor sets it. UpdateSegmentsAppearance then falls
        /// back to defaultTextColor.
        /// </summary>
        Colour? normalTextColor;
        Colour selectedTextColor = BrandColour.TextOnBackground;
        Font font;

        public XSegmentedControl(Context context) : base(context)
        {
            this.SetWillNotDraw(false);

            paint.Color = (Android.Graphics.Color)BrandColour.TextOnBackground;
            paint.StrokeWidth = 2.dp();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Draws the underline across the selected segment's horizontal extent, raised by the
            // stroke width from the bottom edge.
            if (this.SelectedSegment >= 0 && segments.Count > 0)
            {
                var segment = segments[this.SelectedSegment];

                canvas.DrawLine(
                    segment.GetX(),
                    canvas.Height - this.paint.StrokeWidth,
                    segment.GetX() + segment.Width,
                    canvas.Height - this.paint.StrokeWidth,
                    paint);
            }
        }

        /// <summary>
        /// Finds the tapped button's index and assigns it through SelectedSegment, which also
        /// refreshes appearance. It then marks only that button selected.
        /// </summary>
        void Segment_Click(object sender, EventArgs e)
        {
            SegmentButton segment = (SegmentButton)sender;

            for (int i = 0; i < segments.Count; i++)
            {
                var s = segments[i];
                if (s == segment)
                {
                    this.SelectedSegment = i;
                    s.Selected = true;
                }
                else
                {
                    s.Selected = false;
                }
            }
            // ValueChanged is raised only from taps; assigning SelectedSegment directly does not
            // raise it.
            this.ValueChanged?.Invoke(this, new SegmentedControlValueChangedEventArgs(this.SelectedSegment));

            this.Invalidate();
        }

        /// <summary>
        /// Pushes the stored colours and font onto every current segment. Newly added segments keep
        /// their own defaults until this runs again.
        /// </summary>
        void UpdateSegmentsAppearance()
        {
            foreach (var s in segments)
            {
                s.normalTextColor = normalTextColor ?? defaultTextColor;
                s.selectedTextColor = selectedTextColor;
                s.textLabel.Font = font;
            }
        }

        #region ISegmentedControl implementation

        public event EventHandler<SegmentedControlValueChangedEventArgs> ValueChanged;

        Colour _TintColor;

        public Colour TintColor
        {
            get
            {
                return _TintColor;
            }
            set
            {
                _TintColor = value;

                paint.Color = (Android.Graphics.Color)value;

                // The tint becomes the normal text colour only if none was set before. Existing
                // segments pick it up at the next UpdateSegmentsAppearance call.
                if (!normalTextColor.HasValue)
                {
                    normalTextColor = TintColor;
                }

                this.Invalidate();
            }
        }

        int _SelectedSegment;

        public int SelectedSegment
        {
            get
            {
                return _SelectedSegment;
            }
            set
            {
                _SelectedSegment = value;
                segments.ForEach(segment =>
                {
                    segment.Selected = false;
                });
                // The value must be a valid index into the current segments, so an empty list
                // cannot take any selection.
                segments[value].Selected = true;

                this.Invalidate();

                UpdateSegmentsAppearance();
            }
        }

        public void SetItems(string[] items)
        {
            // Iterates over a copy so the list can be modified in the loop. Unhooking Click stops
            // removed buttons from calling Segment_Click.
            foreach (var segment in segments.ToArray())
            {
                segment.Click -= Segment_Click;
                this.RemoveView(segment);
                segments.Remove(segment);
            }

            bool isFirst = true;

            foreach (var item in items)
            {
                var segment = new SegmentButton(Context);
                segment.SetItem(item);
                segment.Click += Segment_Click;


                // Weight 1 gives each segment an equal share of the row's width.
                this.AddView(segment, Sizing.Wrap, Sizing.Match, 1f, layout =>
                {
                    // Flipped inside the layout callback, so the 15-unit gap goes before every
                    // segment except the first.
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        layout.LeftMargin = 15.dp();
                    }
                    layout.Gravity = GravityFlags.Center;
                });

                segments.Add(segment);
            }
        }

        /// <summary>
        /// Same rebuild as the text overload, but image segments get no gap between them.
        /// </summary>
        public void SetItems(Image[] items)
        {
            foreach (var segment in segments.ToArray())
            {
                segment.Click -= Segment_Click;
                this.RemoveView(segment);
                segments.Remove(segment);
            }

            foreach (var item in items)
            {
                var segment = new SegmentButton(Context);
                segment.SetItem(item);
                segment.Click += Segment_Click;

                this.AddView(segment, Sizing.Wrap, Sizing.Match, 1f, layout =>
                {
                    layout.Gravity = GravityFlags.Center;
                });

                segments.Add(segment);
            }
        }

        public void SetTextColor(Colour color)
        {
            normalTextColor = color;
            UpdateSegmentsAppearance();
        }

        public void SetSelectedTextColor(Colour color)
        {
            selectedTextColor = color;
            UpdateSegmentsAppearance();
        }

        public void SetFont(Font font)
        {
            this.font = font;
            UpdateSegmentsAppearance();
        }

        public static int DefaultHeight = 35.dp();
        #endregion

        #region IView Implementation

        public float WidthFloat
        {
            get
            {
                return this.Width;
            }
        }

        int IView.Width
        {
            get
            {
                return this.Width;
            }
        }

        public float HeightFloat
        {
            get
            {
                return this.Height;
            }
        }

        int IView.Height
        {
            get
            {
                return this.Height;
            }
        }

        /// <summary>
        /// Any background that is not a plain colour drawable reads back as transparent.
        /// </summary>
        public Colour BackgroundColour
        {
            get
            {
                return (this.Background as Android.Graphics.Drawables.ColorDrawable) ?? Colour.Transparent;
            }

            set
            {
                this.Background = value;
            }
        }

        /// <summary>
        /// Hiding uses Gone, so the control also gives up its layout space. The getter also counts
        /// Invisible as hidden.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return this.Visibility != ViewStates.Visible;
            }

            set
            {
                this.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public virtual void ConfigureDefaults()
        {
        }
        #endregion

        #region Inner Classes
        /// <summary>
        /// Stacks an image view and a label, both centred, in one frame. SetItem shows one and
        /// hides the other. The label colour follows Selected, switching between the normal and
        /// selected colours.
        /// </summary>
        class SegmentButton : FrameLayout
        {
            public XImageView imageView;
            public XLabel textLabel;

            Colour _normalTextColor = BrandColour.TextOnBackground;

            public Colour normalTextColor
            {
                get
                {
                    return _normalTextColor;
                }
                set
                {
                    _normalTextColor = value;
                    // Recomputed on every change so the label shows the right colour for the
                    // current selection state.
                    textLabel.TextColour = Selected ? selectedTextColor : _normalTextColor;
                }
            }

            Colour _selectedTextColor = BrandColour.TextOnBackground;

            public Colour selectedTextColor
            {
                get
                {
                    return _selectedTextColor;
                }
                set
                {
                    _selectedTextColor = value;
                    textLabel.TextColour = Selected ? selectedTextColor : _normalTextColor;
                }
            }

            public override bool Selected
            {
                get
                {
                    return base.Selected;
                }
                set
                {
                    base.Selected = value;

                    textLabel.TextColour = value ? selectedTextColor : normalTextColor;
                }
            }

            public SegmentButton(Context context) : base(context)
            {
                imageView = new XImageView(context);
                imageView.ScaleMode = ImageScaleMode.AspectFit;
                // Disabling the children and making them non-clickable leaves touches to the
                // frame, whose Click drives Segment_Click.
                imageView.Enabled = false;
                imageView.Clickable = false;
                this.AddView(imageView, Sizing.Wrap, Sizing.Match, layout =>
                {
                    layout.Gravity = GravityFlags.Center;
                    layout.TopMargin = 10.dp();
                    layout.BottomMargin = 10.dp();
                });

                textLabel = new XLabel(context);
                textLabel.TextColour = normalTextColor;
                textLabel.SetSingleLine();
                textLabel.Enabled = false;
                textLabel.Clickable = false;

                this.AddView(textLabel, Sizing.Wrap, Sizing.Wrap, layout =>
                {
                    layout.Gravity = GravityFlags.Center;
                    layout.TopMargin = 10.dp();
                    layout.BottomMargin = 10.dp();
                });
            }

            /// <summary>
            /// Clears the image and hides its view, so a reused button shows only text.
            /// </summary>
            public void SetItem(string item)
            {
                this.imageView.Image = null;
                this.textLabel.Text = item;
                this.imageView.Visibility = ViewStates.Gone;
                this.textLabel.Visibility = ViewStates.Visible;
            }

            public void SetItem(Image item)
            {
                this.imageView.Image = item;
                this.textLabel.Text = null;
                this.imageView.Visibility = ViewStates.Visible;
                this.textLabel.Visibility = ViewStates.Gone;
            }
        }

        #endregion
    }
}
