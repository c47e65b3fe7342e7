/*
 * A rounded grid cell whose colours show whether a schedule slot is a zero cell and whether it is
 * filled. Configure reads a (zero cell, filled) tuple from Data and sets ZeroCell and then Filled.
 * The ZeroCell setter recolours the outer background. The Filled setter sets the Selected and
 * Enabled flags that the inner view's state-list drawable responds to. OnSizeChanged rebuilds a
 * rounded path for the current size, and DispatchDraw clips the children to it.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Util;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using static WelbeBex.Xplat.UI.Colour;
using static WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace Priralin.PumpController.Views
{
    /// <summary>
    /// Grid cell whose rounded background takes the colour chosen for a zero or speed cell, and
    /// whose inner view's StateListDrawable picks its colour from its own Enabled/Selected.
    /// </summary>
    public class ScheduleItemView : CollectionViewItem
    {
        /// <summary>
        /// Holds the last colour picked by SetCellColour and starts as the colour for a non-zero
        /// cell.
        /// </summary>
        private Colour cellColour = BrandColour.DarkModeTint;

        private bool _filled = false;
        public bool Filled
        {
            get => _filled;
            set
            {
                _filled = value;
                SetFilledState();
            }
        }

        private bool _zeroCell = false;
        public bool ZeroCell
        {
            get => _zeroCell;
            set
            {
                _zeroCell = value;
                // This only recolours the background. The selection flags are not recomputed until
                // Filled is set again.
                SetCellColour();
            }
        }

        public override void Configure()
        {
            var config = Data as ValueTuple<bool, bool>?;
            // ZeroCell must be set before Filled, because SetFilledState branches on ZeroCell.
            // Data that is null or not a (bool, bool) tuple leaves both values false.
            ZeroCell = config.HasValue ? config.Value.Item1 : false;
            Filled = config.HasValue ? config.Value.Item2 : false;

            ConfigureNative();
        }

        private void SetCellColour()
        {
            // The chosen colour replaces the colour state list the rounded background was built
            // with.
            cellColour = ZeroCell ? BrandColour.ZeroCellFilledColour : BrandColour.DarkModeTint;
            (Background as GradientDrawable)?.SetColor((int)((Android.Graphics.Color)cellColour));
        }

        public override void Unbind()
        {
        }

        public static int ItemWidth = DroidExtensions.dp(44);

        /// <summary>
        /// The rounded clip outline, rebuilt by OnSizeChanged and applied in DispatchDraw.
        /// </summary>
        private Path _path = new Path();
        private RectF _rectangle = new RectF();

        private float _cornerRadius = DroidExtensions.dp(4);

        private View view;
        private Drawable selectedColourStates;
        private ColorStateList backgroundColourStateList;

        public ScheduleItemView(Context context) : base(context)
        {
            // This must run before SetColor below, which reads backgroundColourStateList.
            CreateZeroCellDrawable();
            var drawable = new GradientDrawable();
            drawable.SetCornerRadius(_cornerRadius);
            drawable.SetColor(backgroundColourStateList);
            SetBackgroundDrawable(drawable);

            // The collection height is divided by dp(1) to get a count of dp, and the inner view
            // is one fifteenth of it. For example, a height of 300 dp gives a gap of 20, so the
            // inner view is 20 dp tall and inset by 2 dp on each side.
            var viewHeight = (CollectionView.ViewHeight() / DroidExtensions.dp(1));

            var gap = viewHeight / 15.0f;

            view = new View(context);
            this.AddView(view, ViewGroup.LayoutParams.MatchParent, DroidExtensions.dp(gap), config =>
            {
                config.SetMargins(DroidExtensions.dp(2), DroidExtensions.dp(2), DroidExtensions.dp(2), DroidExtensions.dp(2));
            });

            CreateSelectedDrawable();
            view.Background = selectedColourStates;
            SetClipChildren(true);
        }

        public override void ConfigureNative()
        {
            // Ignore
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            // Reset clears the outline from the previous size, so the path holds only one rounded
            // rectangle matching w by h.
            _path.Reset();
            _rectangle.Set(0, 0, w, h);
            _path.AddRoundRect(_rectangle, _cornerRadius, _cornerRadius, Path.Direction.Cw);
            _path.Close();
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            // Clipping before the children draw keeps the inner view's square corners inside the
            // rounded background.
            canvas.ClipPath(_path);
            base.DispatchDraw(canvas);
        }

        private void SetFilledState()
        {
            // A zero cell for which BrandUtils.FillSelectedScheduleZeroCell() returns true is
            // never shown filled. Its inner view ends with neither state set, so it draws the
            // wildcard MutedAccent colour.
            if (ZeroCell)
            {
                if (BrandUtils.FillSelectedScheduleZeroCell())
                {
                    Selected = false;
                    view.Enabled = false;
                    view.Selected = false;

                    return;
                }

                // In every other case exactly one of the inner view's Enabled and Selected is
                // true. Unfilled shows DarkModeTint, and filled shows DarkModeBackground.
                Selected = true;
                view.Enabled = !Filled;
                view.Selected = Filled;
                return;
            }

            Selected = true;
            view.Selected = Filled;
            view.Enabled = !Filled;
        }

        private void CreateSelectedDrawable()
        {
            // A StateListDrawable uses the first state that matches. Enabled therefore wins over
            // Selected, and the wildcard entry applies only when the view is neither.
            var drawable = new StateListDrawable();
            drawable.AddState(new[] { Android.Resource.Attribute.StateEnabled }, new ColorDrawable(BrandColour.DarkModeTint));
            drawable.AddState(new[] { Android.Resource.Attribute.StateSelected }, new ColorDrawable(BrandColour.DarkModeBackground));
            drawable.AddState(StateSet.WildCard.ToArray(), new ColorDrawable(BrandColour.MutedAccent));

            selectedColourStates = drawable;
        }

        private void CreateZeroCellDrawable()
        {
            var drawable = new StateListDrawable();

            // The first matching entry wins: an enabled view gets ZeroCellFilledColour, and a view
            // that is selected but not enabled gets ZeroCellUnfilledColour. SetCellColour replaces
            // this list with a single colour whenever ZeroCell is set.
            var states = new[]
            {
                new[]
                {
                    Android.Resource.Attribute.StateEnabled
                },
                new[]
                {
                    Android.Resource.Attribute.StateSelected
                }
            };

            var colours = new[]
            {
                (int)((Android.Graphics.Color)BrandColour.ZeroCellFilledColour),
                (int)((Android.Graphics.Color)BrandColour.ZeroCellUnfilledColour)
            };

            backgroundColourStateList = new ColorStateList(states, colours);
        }
    }
}
