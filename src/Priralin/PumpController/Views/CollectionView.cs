/*
 * Shows a scrollable list or grid of cells built by a CollectionViewAdapter, inside a
 * pull-to-refresh container, with a centred "no data" message laid over it when the binder reports
 * no sections. A RecyclerView sits inside a SwipeRefreshLayout, and the no-data overlay is added
 * above both; setting LayoutType swaps in one of the layout managers. Assigning Adapter hooks up
 * scroll and recycle callbacks and then calls Reload. Reload, on the main thread, stops the
 * spinner, toggles the overlay and has the adapter rebuild its flat item list before redrawing.
 * Pull-to-refresh is enabled only while at least one PulledToRefresh handler is subscribed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Views;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;

using WelbeBex.Xplat;
using WelbeBex.Xplat.UI.Droid;
using WelbeBex.Xplat.UI;
using Priralin.PumpController.Models;

namespace Priralin.PumpController.Views
{
	public class CollectionView : XContainerView, SwipeRefreshLayout.IOnRefreshListener
	{
		public enum Type
		{
			HorizontalTable,
			VerticalTable,
			Grid,
		}

		CollectionView.Type _layout;

		/// <summary>
		/// Fraction of the free screen height that ViewHeight hands to the schedule view.
		/// </summary>
		private static readonly float scheduleViewHeightInView = 0.775f;

		private RecyclerView _recyclerView;
		/// <summary>
		/// Handlers are kept in a list rather than a multicast delegate, so the remove accessor can
		/// tell when the last one is gone and switch the swipe gesture off.
		/// </summary>
		private List<EventHandler> _pullToRefreshActions;
		private SwipeRefreshLayout _refreshLayout;
		private CollectionViewAdapter.ScrollListener _scrollListener;
		private PriralinGridSpacingItemDecoration _gridSpacing;

		private IContainerView NoDataView { get; set; }
		private ILabel NoDataLabel { get; set; }
		protected void CreateNoDataView()
		{
            NoDataView = this.CreateView<IContainerView>(view =>
			{
				view.BackgroundColour = BrandColour.Shadow;
				view.IsHidden = true;
			});

            NoDataLabel = this.CreateView<ILabel>(view =>
			{
				view.Font = BrandFont.Semibold(BrandFontSize.AltBodyLarge);
				view.TextColour = BrandColour.MutedAccent;
				view.HorizontalGravity = WelbeBex.Xplat.UI.HorizontalGravity.Centre;
			});
		}

		public Type LayoutType
		{
			get { return _layout; }
			set
			{
				_layout = value;
				SetLayout(_layout);
			}
		}
        /// <summary>
        /// Setting true first reloads the label from the binder, so the message matches the current
        /// data; with no adapter or binder no message is fetched.
        /// </summary>
        public bool ShowNoDataView
        {
            get { return !NoDataView.IsHidden; }
            set
            {
                if (value)
                {
                    NoDataLabel.Text = Adapter?.Binder?.GetMessageForNoData();
                }
                NoDataView.IsHidden = !value;
            }
        }

		/// <summary>
		/// Null while the active manager is the plain LinearLayoutManager from the constructor or
		/// the grid's GridLayoutManager, because only the two table layouts implement
		/// ICollectionViewLayout.
		/// </summary>
		public ICollectionViewLayout Layout { get { return _recyclerView.GetLayoutManager() as ICollectionViewLayout; } }

		public CollectionViewAdapter Adapter
		{
			get { return _recyclerView?.GetAdapter() as CollectionViewAdapter; }
			set
			{
				_recyclerView.SetAdapter(value);
				// Each adapter gets a scroll listener of its own in place of the last one's, so
				// scroll callbacks reach the current adapter's binder.
				if (_scrollListener != null)
				{
					_recyclerView.RemoveOnScrollListener(_scrollListener);
				}
				_scrollListener = new CollectionViewAdapter.ScrollListener(value);
				_recyclerView.AddOnScrollListener(_scrollListener);
				// The adapter unbinds the items of recycled holders.
				_recyclerView.SetRecyclerListener(value);
				Reload();
			}
		}

		/// <summary>
		/// Until LayoutType is set, the recycler uses a plain vertical LinearLayoutManager. Keep
		/// the recycler directly inside the refresh layout, and the refresh layout directly inside
		/// this view: the adapter's ScrollListener finds this view through Parent.Parent.
		/// </summary>
		public CollectionView(Android.Content.Context context)
			: base(context)
		{
			_pullToRefreshActions = new List<EventHandler>();

			_recyclerView = new RecyclerView(context);

			var layoutManager = new LinearLayoutManager(context);
			layoutManager.AutoMeasureEnabled = true;

			// Up to six off-screen holders stay cached, so scrolling back to them reattaches them
			// without a rebind.
			_recyclerView.SetItemViewCacheSize(6);
			_recyclerView.SetLayoutManager(layoutManager);

			_refreshLayout = new SwipeRefreshLayout(context);
			_refreshLayout.SetOnRefreshListener(this);
			// Swiping stays disabled until a PulledToRefresh handler subscribes.
			_refreshLayout.SetEnabled(false);

			this.AsNative<XContainerView>().AddView(_refreshLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config => { });

			_refreshLayout.AddView(_recyclerView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			CreateNoDataView();
			NoDataView.AsNative<XContainerView>().AddView(NoDataLabel.AsNative(), ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
			{
				config.Gravity = GravityFlags.Center;
				config.SetMargins(Constants.PaddingDoubled, 0, Constants.PaddingDoubled, Constants.Padding);
			});

			// It is added after the refresh layout so it draws above the list, and -1 is
			// MatchParent, so it covers the whole view.
			this.AsNative<XContainerView>().AddView<FrameLayout.LayoutParams>(NoDataView.AsNative(), -1, -1, config=>
			{
                config.Gravity = GravityFlags.Center;
			});
		}

		#region IOnRefreshListener
		/// <summary>
		/// A duplicate subscription is kept and is called twice. Remove drops one occurrence and
		/// disables the swipe once none are left.
		/// </summary>
		public event EventHandler PulledToRefresh
		{
			add			
			{
				_refreshLayout.SetEnabled(true);
				_pullToRefreshActions.Add(value);
			}
			remove
			{
				if (_pullToRefreshActions.Contains(value))
				{
					_pullToRefreshActions.Remove(value);
				}

				if (!_pullToRefreshActions.Any())
				{
					_refreshLayout.SetEnabled(false);
				}
			}
		}

		/// <summary>
		/// The SwipeRefreshLayout calls this when the user pulls. Handlers get null event args, and
		/// the spinner keeps turning until RefreshCompleted or Reload clears it.
		/// </summary>
		public void OnRefresh()
		{
			foreach (var callback in _pullToRefreshActions)
			{
				callback(this, null);
			}
		}

		public void RefreshCompleted()
		{
			_refreshLayout.Refreshing = false;
		}
		#endregion

		#region Public API
		/// <summary>
		/// The work is posted to the main thread, so callers may be on any thread.
		/// RefreshDataRepresentation must run before NotifyDataSetChanged, because ItemCount and
		/// view types come from the list it builds. With no adapter or binder, null == 0 is false,
		/// so the overlay stays hidden.
		/// </summary>
		public void Reload()
		{
			Async.DoOnMain(() =>
			{
				_refreshLayout.Refreshing = false;
				ShowNoDataView = Adapter?.Binder?.GetSectionCount() == 0;
				if (ShowNoDataView)
				{
					// Moves the overlay to the end of the child order so it draws above the list.
					BringChildToFront(NoDataView.AsNative());
				}
				Adapter?.RefreshDataRepresentation();
				Adapter?.NotifyDataSetChanged();
			});
		}

		/// <summary>
		/// The binder position is mapped to a flat index. A position that can't be found maps to 0,
		/// so the first cell is redrawn instead.
		/// </summary>
		public void ReloadItemAtPosition(Position position)
		{
			Adapter?.NotifyItemChanged(Adapter.GetPositionAsInt(position));
		}

		public void ReloadItemsAtPositions(List<Position> positions)
		{
			foreach (var position in positions)
			{
				ReloadItemAtPosition(position);
			}
		}

		/// <summary>
		/// Each call installs a fresh layout manager. The grid uses 12 spans with horizontal
		/// orientation, so cells fill 12 rows per column and the grid scrolls sideways.
		/// </summary>
		protected void SetLayout(Type layoutType)
		{
			switch (layoutType)
			{
				case CollectionView.Type.HorizontalTable:
					var hTableLayout = new HorizontalTableLayout(this.Context);
					_recyclerView?.SetLayoutManager(hTableLayout);
					break;
				case CollectionView.Type.Grid:
					var gridLayout = new GridLayoutManager(this.Context, 12, (int)Android.Widget.Orientation.Horizontal, false);
					//used to add spacing between grid cells, in place of any added before
					if (_gridSpacing != null)
					{
						_recyclerView?.RemoveItemDecoration(_gridSpacing);
					}
					// Gaps of 2 dp. The old decoration is removed first so that choosing Grid
					// again doesn't stack the gaps.
					_gridSpacing = new PriralinGridSpacingItemDecoration(true, 2.dp(), 2.dp());
					_recyclerView?.AddItemDecoration(_gridSpacing);
					_recyclerView?.SetLayoutManager(gridLayout);

					_recyclerView?.SetPadding(2.dp(), 0, 2.dp(), 0);
					break;
				case CollectionView.Type.VerticalTable:
				default:
					var vTableLayout = new VerticalTableLayout(this.Context);
					_recyclerView?.SetLayoutManager(vTableLayout);
					break;
			}
		}

		/// <summary>
		/// A position that GetPositionAsInt can't find scrolls to index 0.
		/// </summary>
		public void ScrollToPosition(Position position, bool animated)
		{	
			var positionInt = Adapter.GetPositionAsInt(position);
			
			if (animated)
			{
				_recyclerView?.GetLayoutManager().SmoothScrollToPosition(_recyclerView, null, positionInt);
			}
			else
			{
				_recyclerView?.GetLayoutManager().ScrollToPosition(positionInt);
			}
		}

		/// <summary>
		/// For example, if the screen height in dp minus the three bars came to 600, the result
		/// would be 600 × 0.775 = 465.
		/// </summary>
		public static float ViewHeight()
		{
			//the amount of height the schedule view has to fill is 
			//full view height - days bar height - XSegmented control - status bar height
			return (Constants.ScreenHeight.dp() - XSegmentedControl.DefaultHeight - DaysBar.DefaultHeight - Constants.StatusBarHeight) * scheduleViewHeightInView;	
		}

		/// <summary>
		/// Both methods measure the horizontal axis, which matches the horizontal table and grid
		/// layouts.
		/// </summary>
		public int GetScrollOffset()
		{
			return _recyclerView.ComputeHorizontalScrollOffset();
		}

		public int GetScrollRange()
		{
			return _recyclerView.ComputeHorizontalScrollRange();
		}

		/// <summary>
		/// Returns the flat adapter index of the first visible cell, where each header and each row
		/// takes one slot. The cast also holds for the grid, because GridLayoutManager extends
		/// LinearLayoutManager.
		/// </summary>
		public int GetSectionNumberAtTopLeft()
		{
			var layoutManager = (LinearLayoutManager)_recyclerView.GetLayoutManager();
			return layoutManager.FindFirstVisibleItemPosition();
		}
		#endregion

		/// <summary>
		/// Horizontal list whose sideways scrolling can be switched off through ScrollingEnabled;
		/// vertical scrolling is never allowed.
		/// </summary>
		private class HorizontalTableLayout : LinearLayoutManager, ICollectionViewLayout
		{
			private bool _canScroll = true;
			public HorizontalTableLayout(Context context) : base(context)
			{
				this.AutoMeasureEnabled = true;
				this.Orientation = Horizontal;
			}

			public bool ScrollingEnabled
			{
				get { return _canScroll; }
				set { _canScroll = value; }
			}

			public override bool CanScrollHorizontally()
			{
				return _canScroll;
			}

			public override bool CanScrollVertically()
			{
				return false;
			}
		}

		/// <summary>
		/// Vertical counterpart: ScrollingEnabled gates vertical scrolling, and horizontal
		/// scrolling is never allowed.
		/// </summary>
		private class VerticalTableLayout : LinearLayoutManager, ICollectionViewLayout
		{
			private bool _canScroll = true;
			public VerticalTableLayout(Context context) : base(context)
			{
				this.AutoMeasureEnabled = true;
			}

			public bool ScrollingEnabled
			{
				get { return _canScroll; }
				set { _canScroll = value; }
			}

			public override bool CanScrollHorizontally()
			{
				return false;
			}

			public override bool CanScrollVertically()
			{
				return _canScroll;
			}
		}
		/// <summary>
		/// Lets callers of Layout toggle scrolling without knowing which table layout is active.
		/// </summary>
		public interface ICollectionViewLayout
		{
			bool ScrollingEnabled { get; set; }
		}
	}
}
