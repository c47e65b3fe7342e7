/*
 * Turns a binder's sections and rows into the single flat list of cells a RecyclerView needs, and
 * maps between flat indexes and binder Positions. RefreshDataRepresentation rebuilds that list and
 * ItemCount, and the view calls it before NotifyDataSetChanged. Header cells get view type -1 and
 * row cells get the binder's own type, so OnCreateViewHolder can tell them apart. Row holders
 * report taps to the binder as Positions, and recycled holders unbind their items. ScrollListener
 * passes scroll events on to binders that implement ICollectionViewScrollDelegate.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

using Priralin.PumpController.Models;

using WelbeBex.Xplat;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Priralin.PumpController.Views
{
    public class CollectionViewAdapter : RecyclerView.Adapter, RecyclerView.IOnItemTouchListener, RecyclerView.IRecyclerListener
    {
        public ICollectionViewBinder Binder { get; set; }

        private enum CellType
        {
            Section,
            Row,
        }

        /// <summary>
        /// Count cached by the last RefreshDataRepresentation; binder changes don't show here until
        /// that runs again.
        /// </summary>
        private int _itemCount;

        /// <summary>
        /// The index in this list is the adapter position.
        /// </summary>
        private List<(CellType cellType, Position position)> _positionTypes = new List<(CellType, Position)>();

        public CollectionViewAdapter(ICollectionViewBinder binder)
        {
            Binder = binder;
        }

        public override int ItemCount
        {
            get { return _itemCount; }
        }

        /// <summary>
        /// Example: with headers on, sections of 2, 0 and 1 rows give [H0, R0.0, R0.1, H2, R2.0]
        /// and ItemCount 5; the empty section gets no header. Header entries use row -1.
        /// </summary>
        public void RefreshDataRepresentation()
        {
            _positionTypes = new List<(CellType, Position)>();

            for (int sectionIndex = 0; sectionIndex < Binder?.GetSectionCount(); sectionIndex++)
            {
                if (Binder?.DisplaySectionHeaders() ?? false)
                {
                    if (Binder?.GetRowCount(sectionIndex) > 0)
                    {
                        _positionTypes.Add((CellType.Section, new Position(sectionIndex, -1)));
                    }
                }
                for (int rowIndex = 0; rowIndex < Binder?.GetRowCount(sectionIndex); rowIndex++)
                {
                    _positionTypes.Add((CellType.Row, new Position(sectionIndex, rowIndex)));
                }
            }

            _itemCount = _positionTypes.Count();
        }

        /// <summary>
        /// Walks the binder in the same order as RefreshDataRepresentation. With the sections
        /// above, (2,0) counts H0 to reach 1, the rows of section 0 bring it to 3, section 1 adds
        /// nothing, and H2 makes 4, which is returned and matches the list. A header Position (row
        /// -1) or an unknown one returns 0.
        /// </summary>
        public int GetPositionAsInt(Position givenPosition)
        {
            int _position = 0;

            for (int sectionIndex = 0; sectionIndex < Binder?.GetSectionCount(); sectionIndex++)
            {
                // Counts a header only for a section with rows, as RefreshDataRepresentation does.
                _position += (Binder?.DisplaySectionHeaders() ?? false) && Binder?.GetRowCount(sectionIndex) > 0 ? 1 : 0;
                for (int rowIndex = 0; rowIndex < Binder?.GetRowCount(sectionIndex); rowIndex++)
                {
                    if (givenPosition.Section == sectionIndex && givenPosition.Row == rowIndex)
                    {
                        return _position;
                    }
                    _position++;
                }
            }
            return 0;
        }

        /// <summary>
        /// For an index outside the list, including -1, ElementAtOrDefault gives the default tuple,
        /// whose cell type is Section.
        /// </summary>
        private (CellType cellType, Position position) GetTypeAndPosition(int position)
        {
            return _positionTypes.ElementAtOrDefault(position);
        }

        /// <summary>
        /// Binder item types must be non-negative, because a negative viewType is read as a header.
        /// Only row holders get a tap listener.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType >= 0)
            {
                var item = Binder?.GetInstanceForItemType(viewType);
                item.LayoutParameters = GetLayoutParams();

                var row = new CollectionViewHolder(item);

                row.SetTapListener((position) => ItemTapped(position));

                return row;
            }
            else
            {
                var header = Binder?.GetInstanceForHeader();
                header.LayoutParameters = GetLayoutParams();
                return new CollectionViewHolder(header);
            }
        }

        public override int GetItemViewType(int position)
        {
            var type = GetTypeAndPosition(position);
            if (type.cellType != CellType.Row)
            {
                return -1;
            }
            // With no binder, rows get type 0.
            return Binder?.GetItemTypeForRow(type.position) ?? 0;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Skips binding at position 0 when the binder reports no sections and no rows in
            // section 0.
            if (position == 0 && Binder?.GetSectionCount() == 0 && Binder?.GetRowCount(0) == 0)
            {
                return;
            }

            var type = GetTypeAndPosition(position);
            var collectionHolder = holder as CollectionViewHolder;
            var item = collectionHolder.Item as CollectionViewItem;
            if (type.cellType == CellType.Section)
            {
                Binder?.BindSectionHeader(type.position.Section, item);
            }
            else
            {
                // Set before BindRow so the binder and the item can both read where the row sits.
                item.Position = type.position;
                Binder?.BindRow(type.position, item);
            }

            // Runs after every bind, header or row, so the item rebuilds its content from the
            // freshly bound data.
            item.Configure();
        }

        /// <summary>
        /// position is the holder's AdapterPosition at tap time; if it is -1, the lookup falls back
        /// to the default tuple.
        /// </summary>
        private void ItemTapped(int position)
        {
            Binder?.OnRowActioned(GetTypeAndPosition(position).position);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region IOnItemTouchListener
        bool RecyclerView.IOnItemTouchListener.OnInterceptTouchEvent(RecyclerView recyclerView, MotionEvent @event)
        {
            return true;
        }

        void RecyclerView.IOnItemTouchListener.OnRequestDisallowInterceptTouchEvent(bool disallow)
        {
            
        }

        void RecyclerView.IOnItemTouchListener.OnTouchEvent(RecyclerView recyclerView, MotionEvent @event)
        {
            
        }
        #endregion

        #region IRecyclerListener
        /// <summary>
        /// CollectionView registers this through SetRecyclerListener. It releases each item's bound
        /// state before the holder is reused, and holders whose view isn't an ICollectionViewItem
        /// are skipped.
        /// </summary>
        void RecyclerView.IRecyclerListener.OnViewRecycled(RecyclerView.ViewHolder holder)
        {
            var viewHolder = holder as CollectionViewHolder;
            viewHolder.Item?.Unbind();
        }
        #endregion

        /// <summary>
        /// Wrap content in both directions, so each cell takes its own measured size.
        /// </summary>
        private ViewGroup.LayoutParams GetLayoutParams()
        {
            return new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        }


        public class ScrollListener : RecyclerView.OnScrollListener
        {
            private CollectionViewAdapter _adapter;
            public ScrollListener(CollectionViewAdapter adapter) { _adapter = adapter; }

            /// <summary>
            /// Finds the owning CollectionView two parents up: the recycler sits in the
            /// SwipeRefreshLayout, which sits in the view. If the nesting differs, the delegate
            /// receives null.
            /// </summary>
            public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
                if (_adapter?.Binder is ICollectionViewScrollDelegate)
                {
                    var del = _adapter.Binder as ICollectionViewScrollDelegate;

                    var collection = recyclerView.Parent?.Parent as CollectionView;
                    del?.Scrolled(collection);
                }
                base.OnScrolled(recyclerView, dx, dy);
            }
        }

        public class CollectionViewHolder : RecyclerView.ViewHolder
        {
            public ICollectionViewItem Item { get; set; }

            private Action<int> _tapListener;

            public CollectionViewHolder(View itemView)
                : base(itemView)
            {
                // Null when the view doesn't implement ICollectionViewItem.
                Item = itemView as ICollectionViewItem;
            }

            /// <summary>
            /// Each call adds another Click subscription, so it is called once per holder, in
            /// OnCreateViewHolder.
            /// </summary>
            public void SetTapListener(Action<int> listener)
            {
                _tapListener = listener;
                ItemView.Click += HandleTap;
            }

            /// <summary>
            /// Detaches the click handler so the native view stops referencing this holder. Errors
            /// are logged rather than thrown, so the base dispose still runs.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (ItemView != null)
                    {
                        ItemView.Click -= HandleTap;
                    }
                    _tapListener = null;
                }
                catch (Exception exc)
                {
                    Log.Warning($"RecyclerViewAdapter.Dispose() fatal error: {exc.Message}");
                }

                base.Dispose(disposing);
            }

            private void HandleTap(object sender, EventArgs e)
            {
                _tapListener?.Invoke(this.AdapterPosition);
            }
        }
    }
}
