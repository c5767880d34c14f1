using System;
using System.Windows;
using DevExpress.Xpf.Grid;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The views' table view: a DevExpress TableView that asks <see cref="FocusedRowChanging"/> before
    /// focus moves to another row, so a handler can keep it where it is.
    /// </summary>
    public class GridTableView : TableView
    {
        static GridTableView()
        {
            FocusedRowHandleProperty.OverrideMetadata(typeof(GridTableView),
                new FrameworkPropertyMetadata(DataControlBase.InvalidRowHandle, null, CoerceFocusedRowHandle));
        }

        /// <summary>Raised before focus moves to another row; a cancelled move leaves focus unchanged.</summary>
        public event EventHandler<GridFocusedRowChangingArgs> FocusedRowChanging;

        private static object CoerceFocusedRowHandle(DependencyObject d, object baseValue)
        {
            var view = (GridTableView)d;
            int current = view.FocusedRowHandle;
            int next = (int)baseValue;
            if (next == current || view.FocusedRowChanging == null)
                return baseValue;

            var args = new GridFocusedRowChangingArgs(next, view.DataControl?.GetRow(next));
            view.FocusedRowChanging(view, args);
            return args.Cancel ? current : baseValue;
        }
    }
}
