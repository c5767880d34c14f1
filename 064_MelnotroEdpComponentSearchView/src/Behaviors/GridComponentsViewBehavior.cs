/*
 * Keeps a SearchContextViewModel's ComponentsGridView pointing at a wrapper around the DevExpress
 * grid this behavior is attached to, so the view model can measure and scroll the grid without
 * holding the control itself. A wrapper is assigned when the grid loads and whenever the data
 * context switches to a search context, and the previous context's reference is cleared on each
 * switch. The wrapper reads the table view's sizes to count rows and items, compares the grid's
 * row count with that to judge whether a scrollbar shows, and scrolls items into view.
 * Measurements give null when the view is not a GridTableView or a size is unusable.
 */
using System;
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

namespace Melnotro.Edp.ComponentSearch.View.Behaviors
{
    /// <summary>
    /// Attaches <see cref="SearchContextViewModel.ComponentsGridView"/> on grid load and detaches it when the grid's data context changes.
    /// </summary>
    public class GridComponentsViewBehavior : Behavior<Grid>
    {
        /// <summary>
        /// Both events are needed: Loaded covers a context that is already present when the grid
        /// loads, and DataContextChanged covers later switches.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.DataContextChanged += GridDataContextChanged;
            AssociatedObject.Loaded += GridLoaded;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.DataContextChanged -= GridDataContextChanged;
            AssociatedObject.Loaded -= GridLoaded;
            base.OnDetaching();
        }

        /// <summary>
        /// The old context is cleared before the new one is set, so a view model this grid no
        /// longer shows cannot measure or scroll it.
        /// </summary>
        private void GridDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is SearchContextViewModel oldScope)
            {
                oldScope.ComponentsGridView = null;
            }

            if (e.NewValue is SearchContextViewModel newScope)
            {
                newScope.ComponentsGridView = new ComponentsGridViewWrapper(AssociatedObject);
            }
        }

        /// <summary>
        /// Loaded can fire again when the grid is re-added to the visual tree, and each time the
        /// current context gets a fresh wrapper.
        /// </summary>
        private void GridLoaded(object sender, RoutedEventArgs e)
        {
            if (AssociatedObject.DataContext is SearchContextViewModel searchScopeVm)
            {
                searchScopeVm.ComponentsGridView = new ComponentsGridViewWrapper(AssociatedObject);
            }
        }

        /// <summary>
        /// Holds only the grid reference, so a replaced wrapper loses no state.
        /// </summary>
        internal class ComponentsGridViewWrapper : IComponentsGridView
        {
            public Grid Grid { get; }

            public ComponentsGridViewWrapper(Grid grid)
            {
                Grid = grid;
            }

            /// <summary>
            /// Example: RowMinHeight 20 and ActualHeight 210 give Ceiling(10.5) = 11, so a partly
            /// shown row counts as visible. A NaN or zero size returns null instead of dividing.
            /// </summary>
            public int? MeasureNumberOfVisibleRows()
            {
                if (!(Grid.View is GridTableView view))
                    return null;

                var rowHeight = view.RowMinHeight;
                if (double.IsNaN(rowHeight) || rowHeight == 0)
                    return null;

                var viewActualHeight = view.ActualHeight;
                if (double.IsNaN(viewActualHeight) || viewActualHeight == 0)
                    return null;

                return Convert.ToInt32(Math.Ceiling(viewActualHeight / rowHeight));
            }

            /// <summary>
            /// Example: ActualWidth 500 and itemWidth 120 give Ceiling(4.17) = 5. Only a zero item
            /// width is rejected.
            /// </summary>
            public int? MeasureNumberOfItemsByWidth(double itemWidth)
            {
                if (!(Grid.View is GridTableView view))
                    return null;

                if (itemWidth == 0)
                    return null;

                return Convert.ToInt32(Math.Ceiling(view.ActualWidth / itemWidth));
            }

            /// <summary>
            /// Returns null when rows can't be measured, and otherwise true when VisibleRowCount
            /// exceeds the measured slots, for example 12 rows against 11.
            /// </summary>
            public bool? IsScrollBarVisible()
            {
                var numberOfVisibleRows = MeasureNumberOfVisibleRows();
                if (!numberOfVisibleRows.HasValue)
                    return null;

                return Grid.VisibleRowCount > numberOfVisibleRows.Value;
            }

            public void ScrollIntoView(object item)
            {
                if (item == null)
                    return;

                if (Grid.View is GridTableView view)
                {
                    // ScrollingMode is left at Immediate on the view after this call.
                    view.ScrollingMode = ScrollingMode.Immediate;
                    view.ScrollIntoView(item);
                }
            }
        }
    }
}
