// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;

namespace DevExpress.Xpf.Grid {
    /// <summary>What a view's layout works from: the view.</summary>
    public class GridViewInfo {
        public GridViewInfo(DataViewBase view) {
            View = view;
        }
        public DataViewBase View { get; }
    }
}

namespace DevExpress.Xpf.Grid.Native {
    /// <summary>Lays out a view's columns: a column resized by the user gets the width asked, within what the view has.</summary>
    public class ColumnsLayoutCalculator {
        public ColumnsLayoutCalculator(GridViewInfo viewInfo) {
            ViewInfo = viewInfo;
        }

        public GridViewInfo ViewInfo { get; }

        protected virtual void ApplyResizeCore(BaseColumn resizeColumn, double newWidth, double maxWidth, double indentWidth, bool correctWidths, bool autoBestFit = false) {
            double width = Math.Max(resizeColumn.MinWidth, newWidth);
            if (correctWidths) width = Math.Min(width, Math.Max(resizeColumn.MinWidth, maxWidth - indentWidth));
            resizeColumn.Width = (GridColumnWidth)width;
        }

        /// <summary>The width the column's header takes.</summary>
        protected double GetColumnHeaderWidth(BaseColumn column) {
            return column.ActualHeaderWidth;
        }
    }

    /// <summary>The layout of a view whose columns sit in bands.</summary>
    public class BandedViewColumnsLayoutCalculator : ColumnsLayoutCalculator {
        public BandedViewColumnsLayoutCalculator(GridViewInfo viewInfo) : base(viewInfo) {
        }
    }

    /// <summary>Makes a table view's layout: banded when its grid has bands.</summary>
    public class GridTableViewLayoutCalculatorFactory {
        public virtual ColumnsLayoutCalculator CreateCalculator(GridViewInfo viewInfo, bool autoWidth) {
            return viewInfo.View?.DataControl?.Bands.Count > 0
                ? new BandedViewColumnsLayoutCalculator(viewInfo)
                : new ColumnsLayoutCalculator(viewInfo);
        }
    }
}
