/*
 * Works out the spacing around each cell of a RecyclerView grid. For each cell, it reads the span
 * size and the column index from the grid's span lookup and splits the horizontal spacing across
 * 12 columns, so the gaps between neighbouring cells add up to the full spacing. With edges
 * included, the outer left and right edges also get spacing.
 */
using System;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;

namespace Priralin.PumpController.Views
{
    public class PriralinGridSpacingItemDecoration : RecyclerView.ItemDecoration
    {
        private bool includeEdge;
        private int horizontalSpacing;
        private int verticalSpacing;
        private GridLayoutManager gridLayoutManager;

        public PriralinGridSpacingItemDecoration(bool includeEdges, int verticalSpacing, int horizontalSpacing)
        {
            this.includeEdge = includeEdges;
            this.horizontalSpacing = horizontalSpacing;
            this.verticalSpacing = verticalSpacing;
        }

        public override void GetItemOffsets(Rect outRect, View view,
                                            RecyclerView parent, RecyclerView.State state)
        {
            // The layout manager is read once from the first parent seen and cached. The cast
            // fails if that parent does not use a grid layout.
            if (this.gridLayoutManager == null)
            {
                this.gridLayoutManager = (GridLayoutManager)parent.GetLayoutManager();
            }

            // The column count is fixed at 12, not read from the layout manager, so the grid must
            // have 12 spans for the gaps to come out even.
            int spanCount = 12;
            int position = parent.GetChildAdapterPosition(view);
            int spanSize = gridLayoutManager.GetSpanSizeLookup().GetSpanSize(position);
            int spanIndex = gridLayoutManager.GetSpanSizeLookup().GetSpanIndex(position, spanCount);
            
            int itemCount = parent.GetAdapter().ItemCount;
            Boolean isLastRow = spanSize == 1 ? (position+spanCount-spanIndex > itemCount-1) : (position-spanIndex/spanSize > itemCount-1);
            Boolean isFirstRow = this.gridLayoutManager.GetSpanSizeLookup().GetSpanGroupIndex(position, spanCount) == 0;

            if (this.includeEdge)
            {
                // Example with spacing 24 and span size 1: a cell at spanIndex 3 gets Left 24 - 6
                // = 18 and Right 4 * 24 / 12 = 8. The next cell gets Left 24 - 8 = 16, so the gap
                // between them is 8 + 16 = 24.
                outRect.Left = horizontalSpacing - spanIndex * horizontalSpacing / spanCount;
                outRect.Right = (spanIndex + spanSize) * horizontalSpacing / spanCount;

                // Every row gets space above it and none below, so the top edge is padded and the
                // bottom edge is not.
                outRect.Top = verticalSpacing;
                outRect.Bottom = 0;
            }
            else
            {
                // The first column gets Left 0, which leaves the outer edge flush. With spacing
                // 24, the cell at index 0 gets Right 22 and the cell at index 1 gets Left 2, so
                // the gap is 24.
                outRect.Left = spanIndex * horizontalSpacing / spanCount;
                outRect.Right = horizontalSpacing - (spanIndex + spanSize) * horizontalSpacing / spanCount;
                outRect.Top = verticalSpacing;
            }
        }
    }
}
