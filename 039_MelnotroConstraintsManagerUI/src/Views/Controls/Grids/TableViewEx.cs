/*
 * Grid table view that reapplies custom column and band orders. SetVisibleColumns forwards to the
 * base view and stores a copy of the list, and that assignment queues UpdateColumnsPositions on
 * the dispatcher; UpdateBandsPositions is called separately. The lockUpdates flag is shared by all
 * three: while one update runs, the others and further SetVisibleColumns calls return without
 * acting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Native;
using Grid = Melnotro.Controls.Wpf.Grid;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids
{
    public class TableViewEx : Melnotro.Controls.Wpf.GridTableView
    {
        /// <summary>
        /// Set only inside the try blocks and cleared in finally, so an exception cannot leave it
        /// stuck.
        /// </summary>
        private bool lockUpdates;
        private List<ColumnBase> currentVisibleColumns;
        private bool isSelectionStopped;

        public ScrollBarVisibility VerticalScrollVisibility
        {
            get => VerticalScrollbarVisibility;
            set => VerticalScrollbarVisibility = value;
        }

        public List<ColumnBase> CurrentVisibleColumns
        {
            get => this.currentVisibleColumns;
            set
            {
                this.currentVisibleColumns = value;
                // The list is stored even when empty or during an update, but no reorder is queued
                // then.
                if (value == null || value.Count == 0 || this.lockUpdates)
                {
                    return;
                }

                // Background priority runs the reorder after higher-priority dispatcher work; with
                // no current application dispatcher no reorder happens.
                Application.Current?.Dispatcher?.BeginInvoke(
                    new Action(this.UpdateColumnsPositions),
                    DispatcherPriority.Background);
            }
        }

        public void UpdateBandsPositions()
        {
            if (this.lockUpdates)
            {
                return;
            }
            this.lockUpdates = true;

            try
            {
                var grid = this.DataControl as Grid; 
                if (grid?.Bands == null)
                {
                    return;
                }
                // Only visible bands of the sortable type are moved; others keep their positions.
                var bands = grid.Bands.Where(x => x.Visible).OfType<SortableGridControlBand>().ToList();
                bands.Sort(new ColumnBandComparer());

                foreach (var band in bands)
                {
                    band.VisibleIndex = band.BandSortIndex;
                }
            }
            finally
            {
                this.lockUpdates = false;
            }
        }

        public void UpdateColumnsPositions()
        {
            if (this.lockUpdates)
            {
                return;
            }

            this.lockUpdates = true;

            try
            {
                // Sorts the stored copy, not the grid's list; columns whose VisibleIndexEx is -1
                // keep their current VisibleIndex.
                this.currentVisibleColumns.Sort(new ColumnComparer());

                foreach (var column in this.currentVisibleColumns.OfType<GridColumnEx>())
                {
                    if (column.VisibleIndexEx != -1)
                    {
                        column.VisibleIndex = column.VisibleIndexEx;
                    }
                }
            }
            finally
            {
                this.lockUpdates = false;
            }
        }

        protected override void SetVisibleColumns(IList<ColumnBase> columns)
        {
            // While an update holds the lock, the base view is not given the new columns either.
            if (this.lockUpdates)
            {
                return;
            }

            base.SetVisibleColumns(columns);
            // ToList makes a separate list, so the later sort cannot reorder the caller's
            // collection.
            this.CurrentVisibleColumns = columns.ToList();
        }

        protected override DataViewBehavior CreateViewBehavior()
        {
            return new GridTableViewBehaviorEx(this);
        }

        /// <summary>
        /// Changed only through ChangeSelectionState.
        /// </summary>
        public bool IsSelectionStopped => this.isSelectionStopped;

        internal void ChangeSelectionState(bool stopSelection)
        {
            this.isSelectionStopped = stopSelection;
        }              
    }
}
