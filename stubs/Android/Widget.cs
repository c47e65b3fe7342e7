// Stand-in for Android (Mono.Android and the Android support libraries): Android.Widget,
// Android.Support.V4.Widget, Android.Support.V7.Widget, Android.Support.Design.Widget; called members only.
// RecyclerView creates and binds a holder for every adapter item; toasts show on AndroidStandIn.Device.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidStandIn;

namespace Android.Widget
{
	public enum Orientation { Horizontal = 0, Vertical = 1 }

	public enum ToastLength { Short = 0, Long = 1 }

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context) { }
		protected override void OnLayout(bool changed, int left, int top, int right, int bottom) { }
		internal override ViewGroup.LayoutParams NewParams(int width, int height) => new LayoutParams(width, height);
		internal override ViewGroup.LayoutParams DefaultParams() => NewParams(LayoutParams.MatchParent, LayoutParams.MatchParent);

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public GravityFlags Gravity { get; set; }
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }
		public Orientation Orientation { get; set; }
		public float WeightSum { get; set; }
		internal override ViewGroup.LayoutParams NewParams(int width, int height) => new LayoutParams(width, height);
		internal override ViewGroup.LayoutParams DefaultParams() =>
			NewParams(Orientation == Orientation.Vertical ? LayoutParams.MatchParent : LayoutParams.WrapContent, LayoutParams.WrapContent);

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
			public GravityFlags Gravity { get; set; }
			public float Weight { get; set; }
		}
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView(Context context) : base(context) { }
	}

	public class TextView : View
	{
		internal Color textColor = Color.Black;

		public TextView(Context context) : base(context) { }
		public string Text { get; set; } = "";
		public float TextSize { get; set; }
		public Typeface Typeface { get; set; }
		public GravityFlags Gravity { get; set; }
		public void SetTextColor(Color color) { textColor = color; }
		public void SetMaxLines(int maxLines) { }
		public void SetMinWidth(int minPixels) { }
		public void SetMinHeight(int minPixels) { }
		public void SetSingleLine() { }
		public void SetTextIsSelectable(bool selectable) { }
		public void SetHighlightColor(Color color) { }
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context) { Clickable = true; }
	}

	public abstract class CompoundButton : Button
	{
		bool isChecked;

		protected CompoundButton(Context context) : base(context) { }

		public bool Checked
		{
			get => isChecked;
			set
			{
				if (isChecked == value) return;
				isChecked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
			}
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		// A click toggles the button, then raises Click.
		internal override void PerformClick() { Checked = !Checked; base.PerformClick(); }

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; }
		}
	}

	public class Switch : CompoundButton
	{
		public Switch(Context context) : base(context) { }
	}

	public class ImageView : View
	{
		internal Bitmap bitmap;

		public ImageView(Context context) : base(context) { }
		public void SetImageBitmap(Bitmap bm) { bitmap = bm; }
		public void SetScaleType(ScaleType scaleType) { }
		public void SetAdjustViewBounds(bool adjustViewBounds) { }

		public sealed class ScaleType : Java.Lang.Object
		{
			public static ScaleType Center { get; } = new ScaleType();
			public static ScaleType CenterCrop { get; } = new ScaleType();
			public static ScaleType FitCenter { get; } = new ScaleType();
			public static ScaleType FitXy { get; } = new ScaleType();
		}
	}

	public class ProgressBar : View
	{
		public ProgressBar(Context context) : base(context) { }
		public bool Indeterminate { get; set; }
		public ColorStateList IndeterminateTintList { get; set; }
	}

	public class SeekBar : ProgressBar
	{
		public SeekBar(Context context) : base(context) { }
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context) { }
	}

	// Shown on the device's screen (AndroidStandIn.Device.Toasts) for its duration.
	public class Toast : Java.Lang.Object
	{
		internal readonly string text;
		readonly ToastLength duration;

		Toast(string text, ToastLength duration) { this.text = text; this.duration = duration; }

		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);

		public void Show()
		{
			lock (Device.toasts) Device.toasts.Add(this);
			// Toasts shown together all sit in Device.toasts at once, while Android queues toasts
			// and shows them one after another.
			MainThread.Post(() => { lock (Device.toasts) Device.toasts.Remove(this); }, duration == ToastLength.Long ? 3500 : 2000);
		}
	}
}

namespace Android.Support.V4.Widget
{
	public class NestedScrollView : Android.Widget.FrameLayout
	{
		public NestedScrollView(Context context) : base(context) { }
	}

	public class SwipeRefreshLayout : ViewGroup
	{
		public SwipeRefreshLayout(Context context) : base(context) { }
		public bool Refreshing { get; set; }
		/// <summary>
		/// The listener is dropped, so OnRefresh is never called, while Android calls it when the
		/// user swipes down to refresh.
		/// </summary>
		public void SetOnRefreshListener(IOnRefreshListener listener) { }
		public void SetEnabled(bool enabled) { Enabled = enabled; }

		public interface IOnRefreshListener
		{
			void OnRefresh();
		}
	}
}

namespace Android.Support.V7.Widget
{
	public class RecyclerView : ViewGroup
	{
		Adapter adapter;
		LayoutManager layout;
		internal readonly List<ViewHolder> holders = new List<ViewHolder>();

		public RecyclerView(Context context) : base(context) { }

		public void SetAdapter(Adapter adapter)
		{
			if (this.adapter != null) this.adapter.recycler = null;
			this.adapter = adapter;
			if (adapter != null) adapter.recycler = this;
			// This binds at once even with no layout manager set, while Android's RecyclerView
			// creates no holders until a layout manager lays it out.
			BindAll();
		}

		public Adapter GetAdapter() => adapter;
		public void SetLayoutManager(LayoutManager layout) { this.layout = layout; }
		public LayoutManager GetLayoutManager() => layout;
		public void SetItemViewCacheSize(int size) { }
		public void AddOnScrollListener(OnScrollListener listener) { }
		public void RemoveOnScrollListener(OnScrollListener listener) { }
		public void AddItemDecoration(ItemDecoration decor) { }
		public void RemoveItemDecoration(ItemDecoration decor) { }
		// Holders are never recycled here (below), so the listener is never called.
		public void SetRecyclerListener(IRecyclerListener listener) { }
		public int GetChildAdapterPosition(View child) => holders.FirstOrDefault(h => h.ItemView == child)?.position ?? -1;
		public int ComputeHorizontalScrollOffset() => 0;
		public int ComputeHorizontalScrollRange() => 0;

		// Every item gets its own holder (no recycling), created, added as a child and bound.
		internal void BindAll()
		{
			RemoveAllViews();
			holders.Clear();
			for (var i = 0; adapter != null && i < adapter.ItemCount; i++)
			{
				var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
				holder.position = i;
				holders.Add(holder);
				AddView(holder.ItemView);
				adapter.OnBindViewHolder(holder, i);
			}
		}

		public abstract class Adapter : Java.Lang.Object
		{
			internal RecyclerView recycler;

			public abstract int ItemCount { get; }
			public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
			public abstract void OnBindViewHolder(ViewHolder holder, int position);
			public virtual int GetItemViewType(int position) => 0;
			/// <summary>
			/// This rebuilds every holder at once, and NotifyItemChanged rebinds at once, while
			/// Android rebinds on the next layout pass and reuses holders.
			/// </summary>
			public void NotifyDataSetChanged() { recycler?.BindAll(); }

			public void NotifyItemChanged(int position)
			{
				if (recycler != null && position >= 0 && position < recycler.holders.Count) OnBindViewHolder(recycler.holders[position], position);
			}
		}

		public abstract class ViewHolder : Java.Lang.Object
		{
			internal int position = -1;

			protected ViewHolder(View itemView) { ItemView = itemView; }
			public View ItemView { get; }
			public int AdapterPosition => position;
		}

		public abstract class LayoutManager : Java.Lang.Object
		{
			public bool AutoMeasureEnabled { get; set; }
			public virtual bool CanScrollHorizontally() => false;
			public virtual bool CanScrollVertically() => false;
			public virtual void ScrollToPosition(int position) { }
			public virtual void SmoothScrollToPosition(RecyclerView recyclerView, State state, int position) { }
		}

		public abstract class ItemDecoration : Java.Lang.Object
		{
			public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) { }
		}

		public abstract class OnScrollListener : Java.Lang.Object
		{
			public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
		}

		public class State : Java.Lang.Object { }

		public interface IOnItemTouchListener
		{
			bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e);
			void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept);
			void OnTouchEvent(RecyclerView rv, MotionEvent e);
		}

		public interface IRecyclerListener
		{
			void OnViewRecycled(ViewHolder holder);
		}
	}

	public class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public const int Horizontal = 0;

		public LinearLayoutManager(Context context) { }
		public int Orientation { get; set; }
		/// <summary>
		/// Returns 0 even when there are no items, while Android returns RecyclerView.NO_POSITION
		/// (-1) when nothing is shown.
		/// </summary>
		public int FindFirstVisibleItemPosition() => 0;
	}

	public class GridLayoutManager : LinearLayoutManager
	{
		readonly SpanSizeLookup lookup = new SpanSizeLookup();

		public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context) { Orientation = orientation; }
		public SpanSizeLookup GetSpanSizeLookup() => lookup;

		// Every item spans one cell.
		public class SpanSizeLookup : Java.Lang.Object
		{
			public virtual int GetSpanSize(int position) => 1;
			public int GetSpanIndex(int position, int spanCount) => position % spanCount;
			public int GetSpanGroupIndex(int adapterPosition, int spanCount) => adapterPosition / spanCount;
		}
	}
}

namespace Android.Support.Design.Widget
{
	public class BottomNavigationView : Android.Widget.FrameLayout
	{
		// Its first child is the menu view, which holds one item view per menu item, in menu order.
		public BottomNavigationView(Context context) : base(context)
		{
			var menuView = new Android.Widget.FrameLayout(context);
			AddView(menuView);
			Menu = new MenuList { menuView = menuView };
		}

		public IMenu Menu { get; }
		/// <summary>
		/// Setting this raises neither event here, while Android's setSelectedItemId selects the
		/// item and calls the item-selected listener.
		/// </summary>
		public int SelectedItemId { get; set; }
		public ColorStateList ItemIconTintList { get; set; }
		public ColorStateList ItemTextColor { get; set; }
		public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;
		public event EventHandler<NavigationItemReselectedEventArgs> NavigationItemReselected;

		public class NavigationItemSelectedEventArgs : EventArgs
		{
			public NavigationItemSelectedEventArgs(bool handled, IMenuItem item) { Item = item; }
			public IMenuItem Item { get; }
		}

		public class NavigationItemReselectedEventArgs : EventArgs
		{
			public NavigationItemReselectedEventArgs(IMenuItem item) { Item = item; }
			public IMenuItem Item { get; }
		}

		sealed class MenuList : Java.Lang.Object, IMenu
		{
			readonly List<Item> items = new List<Item>();
			internal Android.Widget.FrameLayout menuView;
			/// <summary>
			/// Title and order are ignored, items stay in call order and there is no count limit,
			/// while Android sorts by order and throws beyond five items.
			/// </summary>
			public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new Item { ItemId = itemId }; items.Add(i); menuView.AddView(new Android.Widget.FrameLayout(menuView.Context)); return i; }
			public IMenuItem GetItem(int index) => items[index];
			public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id);
			public void Clear() { items.Clear(); menuView.RemoveAllViews(); }
		}

		sealed class Item : Java.Lang.Object, IMenuItem
		{
			public int ItemId { get; set; }
			public Java.Lang.ICharSequence TitleFormatted { get; set; }
			public IMenuItem SetTitle(Java.Lang.ICharSequence title) { TitleFormatted = title; return this; }
			/// <summary>
			/// The title is dropped and TitleFormatted stays as it was, while Android sets the
			/// item's title.
			/// </summary>
			public IMenuItem SetTitle(string title) => this;
			public IMenuItem SetIcon(Drawable icon) => this;
			public IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener) => this;
		}
	}
}
