/*
 * A container that clips its children to a rounded rectangle. OnSizeChanged rebuilds the clip path
 * to the new size, and DispatchDraw applies that path before the children are drawn.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace Priralin.PumpController.Views
{
    public class RoundedContainerView : XContainerView
    {
        private float _cornerRadius;
        private Path _path = new Path();
		private RectF _rectangle = new RectF();

        public RoundedContainerView(Context context, float cornerRadius) : base(context)
        {
            SetClipChildren(true);
            _cornerRadius = cornerRadius;
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            // The path is cleared first so that repeated resizes do not stack old outlines.
            _path.Reset();
            _rectangle.Set(0, 0, w, h);
            _path.AddRoundRect(_rectangle, _cornerRadius, _cornerRadius, Path.Direction.Cw);
            _path.Close();
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            // The clip is applied before the base call, so every child is drawn inside the rounded
            // shape. The view's own background is drawn outside this method and is not clipped
            // here.
            canvas.ClipPath(_path);
            base.DispatchDraw(canvas);
        }
    }
}
