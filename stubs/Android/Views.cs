// Stand-in for Android (Mono.Android, and the support library's Android.Support.V4.View): Android.Views and
// Android.Views.Animations; called members only. The view tree, plain state and touch dispatch work; drawing,
// measuring and layout are inert.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Views
{
	public class ContextThemeWrapper : ContextWrapper { }

	public interface IViewParent
	{
		IViewParent Parent { get; }
	}

	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	[Flags]
	public enum GravityFlags
	{
		CenterHorizontal = 1, Left = 3, Right = 5, CenterVertical = 16, Center = 17, Top = 48, Bottom = 80, Start = 8388611, End = 8388613,
	}

	[Flags]
	public enum MetaKeyStates { None = 0 }

	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, HoverEnter = 9, HoverExit = 10, ButtonPress = 11, ButtonRelease = 12 }

	public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }

	public enum TextAlignment { Center = 4 }

	public sealed class MotionEvent : Java.Lang.Object
	{
		internal MotionEvent(MotionEventActions action) { Action = action; }
		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) => new MotionEvent(action);
		public MotionEventActions Action { get; }
		/// <summary>
		/// Always 0 here, whatever x was passed to Obtain, while Android returns the event's x
		/// coordinate.
		/// </summary>
		public float GetX() => 0;
	}

	public class View : Java.Lang.Object
	{
		internal int id;
		internal ViewGroup parent;
		internal bool longClickable, longPressed;
		EventHandler click;
		EventHandler<LongClickEventArgs> longClick;

		public View(Context context) { Context = context; }

		public Context Context { get; }
		public IViewParent Parent => parent;
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public virtual bool Selected { get; set; }
		public bool Clickable { get; set; }
		public Drawable Background { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public Java.Lang.Object Tag { get; set; }
		public TextAlignment TextAlignment { get; set; }
		/// <summary>
		/// Width, Height, Left and Right are fixed at 0 here, so GetX equals TranslationX, while on
		/// Android layout sets them.
		/// </summary>
		public int Width => 0;
		public int Height => 0;
		public int Left => 0;
		public int Right => 0;
		public int MeasuredWidth { get; private set; }
		public int MeasuredHeight { get; private set; }
		public float Alpha { get; set; } = 1;
		public float ScaleX { get; set; } = 1;
		public float ScaleY { get; set; } = 1;
		public float TranslationX { get; set; }
		public float TranslationY { get; set; }
		public float Elevation { get; set; }
		public bool ClipToOutline { get; set; }
		public ViewOutlineProvider OutlineProvider { get; set; }

		public float GetX() => Left + TranslationX;
		public void Invalidate() { }
		public void RequestLayout() { }
		/// <summary>
		/// OnMeasure is never called here, so MeasuredWidth and MeasuredHeight stay 0 unless a
		/// subclass calls SetMeasuredDimension itself, while Android's measure calls onMeasure.
		/// </summary>
		public void Measure(int widthMeasureSpec, int heightMeasureSpec) { }
		protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }
		public void SetWillNotDraw(bool willNotDraw) { }
		public void SetPadding(int left, int top, int right, int bottom) { }
		public void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }
		public void SetBackgroundDrawable(Drawable d) { Background = d; }
		public ViewPropertyAnimator Animate() => new ViewPropertyAnimator();
		/// <summary>
		/// Views start with id 0 here, so looking up 0 finds the first view without an id, while on
		/// Android an unset id is View.NO_ID (-1) and findViewById(View.NO_ID) returns null.
		/// </summary>
		public View FindViewById(int id) => Find(id);
		internal virtual View Find(int id) => this.id == id ? this : null;

		protected virtual void OnDraw(Canvas canvas) { }
		public virtual void Draw(Canvas canvas) { }
		protected virtual void DispatchDraw(Canvas canvas) { }
		protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
		protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }

		// Setting a listener makes the view clickable (long-clickable), as on Android.
		public event EventHandler Click { add { Clickable = true; click += value; } remove { click -= value; } }
		public event EventHandler<LongClickEventArgs> LongClick { add { longClickable = true; longClick += value; } remove { longClick -= value; } }
		public event EventHandler<TouchEventArgs> Touch;

		// Touch handlers first (Handled, true unless a handler clears it, consumes the event), then OnTouchEvent.
		public virtual bool DispatchTouchEvent(MotionEvent e)
		{
			if (Enabled && Touch != null)
			{
				var args = new TouchEventArgs(true, e);
				Touch(this, args);
				if (args.Handled) return true;
			}
			return OnTouchEvent(e);
		}

		// A clickable view consumes the gesture; on Up it clicks unless a long press was handled.
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			var clickable = Clickable || longClickable;
			if (Enabled && clickable && e.Action == MotionEventActions.Up && !longPressed) PerformClick();
			return clickable;
		}

		internal virtual void PerformClick() { click?.Invoke(this, EventArgs.Empty); }

		internal bool PerformLongClick()
		{
			if (longClick == null) return false;
			var args = new LongClickEventArgs(true);
			longClick(this, args);
			return args.Handled;
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}

		public class LongClickEventArgs : EventArgs
		{
			public LongClickEventArgs(bool handled) { Handled = handled; }
			public bool Handled { get; set; }
		}

		public static class MeasureSpec
		{
			public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;
			public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & unchecked((int)0xC0000000));
			public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
		}
	}

	public abstract class ViewGroup : View, IViewParent
	{
		internal readonly List<View> children = new List<View>();

		protected ViewGroup(Context context) : base(context) { }

		public int ChildCount => children.Count;
		public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
		public void AddView(View child) => AddView(child, child.LayoutParameters ?? DefaultParams());
		public void AddView(View child, int width, int height) => AddView(child, NewParams(width, height));

		// As Android, a child has one parent, and it gets this parent's own LayoutParams type.
		public void AddView(View child, LayoutParams @params)
		{
			if (child.parent != null) throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			if (!NewParams(0, 0).GetType().IsInstanceOfType(@params))
			{
				var converted = NewParams(@params.Width, @params.Height);
				if (@params is MarginLayoutParams m && converted is MarginLayoutParams c)
					c.SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
				@params = converted;
			}
			child.LayoutParameters = @params;
			child.parent = this;
			children.Add(child);
		}

		public void RemoveView(View view)
		{
			if (children.Remove(view)) view.parent = null;
		}

		public void RemoveAllViews()
		{
			foreach (var child in children) child.parent = null;
			children.Clear();
		}

		public void BringChildToFront(View child)
		{
			if (children.Remove(child)) children.Add(child);
		}

		public void SetClipChildren(bool clipChildren) { }
		public void SetClipToPadding(bool clipToPadding) { }
		protected virtual void OnLayout(bool changed, int l, int t, int r, int b) { }

		internal virtual LayoutParams NewParams(int width, int height) => new LayoutParams(width, height);
		internal virtual LayoutParams DefaultParams() => NewParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
		internal override View Find(int id) => base.Find(id) ?? children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height) { Width = width; Height = height; }
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height) { }
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
	}

	public abstract class ViewOutlineProvider : Java.Lang.Object
	{
		sealed class BoundsProvider : ViewOutlineProvider { }
		public static ViewOutlineProvider Bounds { get; } = new BoundsProvider();
	}

	public class ViewPropertyAnimator : Java.Lang.Object
	{
		public ViewPropertyAnimator SetDuration(long duration) => this;
		/// <summary>
		/// Records nothing, so the view's TranslationY keeps its value, while Android animates the
		/// property to the given value.
		/// </summary>
		public ViewPropertyAnimator TranslationY(float value) => this;
	}

	public interface IMenu
	{
		IMenuItem Add(int groupId, int itemId, int order, string title);
		IMenuItem GetItem(int index);
		IMenuItem FindItem(int id);
		void Clear();
	}

	public interface IMenuItem
	{
		int ItemId { get; }
		Java.Lang.ICharSequence TitleFormatted { get; }
		IMenuItem SetTitle(Java.Lang.ICharSequence title);
		IMenuItem SetTitle(string title);
		IMenuItem SetIcon(Drawable icon);
		IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener);
	}

	public interface IMenuItemOnMenuItemClickListener
	{
		bool OnMenuItemClick(IMenuItem item);
	}

	public class Window : Java.Lang.Object
	{
		internal readonly IWindowManager manager = new WindowManager();

		// The decor view holds the content frame (Android.Resource.Id.Content) that SetContentView fills.
		internal Window(Context context)
		{
			DecorView = new Android.Widget.FrameLayout(context);
			var content = new Android.Widget.FrameLayout(context) { id = Android.Resource.Id.Content };
			((ViewGroup)DecorView).AddView(content, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
		}

		public View DecorView { get; }

		sealed class WindowManager : Java.Lang.Object, IWindowManager
		{
			public Display DefaultDisplay { get; } = new Display();
		}
	}

	public interface IWindowManager
	{
		Display DefaultDisplay { get; }
	}

	public class Display : Java.Lang.Object
	{
		internal Display() { }

		public void GetMetrics(DisplayMetrics outMetrics)
		{
			var m = Android.Content.Res.Resources.System.DisplayMetrics;
			outMetrics.Density = m.Density;
			outMetrics.WidthPixels = m.WidthPixels;
			outMetrics.HeightPixels = m.HeightPixels;
		}
	}
}

namespace Android.Views.Animations
{
	public interface IInterpolator : Android.Animation.ITimeInterpolator { }

	public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator { }
}

namespace Android.Support.V4.View
{
	// Only imported by the app; a placeholder so the namespace exists.
	public class ViewCompat : Java.Lang.Object { }
}
