/*
 * Resizes the non-fixed visible columns of a GridTableView to equal shares of the width left over
 * after the fixed columns. It re-runs whenever the set of visible columns or the view's actual
 * width changes. Two weak notifiers watch those properties, and both route to AdjustColumnsWidth.
 * When a share would fall below 120, the current widths are left untouched.
 */
using System.Linq;
using System.Windows;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

namespace LibraryMigrator.Server.Views.Behaviors.GridViewBehaviors
{
    /// <summary>
    /// Distributes column widths proportionally if their sum is less than specified threshold.
    /// </summary>
    public class AutoWidthColumnsWithThresholdBehavior : Behavior<GridTableView>
    {
        /// <summary>
        /// Notifiers are kept in fields so OnDetaching can remove the same handlers that OnAttached
        /// added.
        /// </summary>
        private WeakPropertyChangeNotifier visibleColumnsNotifier;
        private WeakPropertyChangeNotifier actualWidthNotifier;

        protected override void OnAttached()
        {
            base.OnAttached();
            visibleColumnsNotifier = new WeakPropertyChangeNotifier(AssociatedObject, GridViewBase.VisibleColumnsProperty);
            visibleColumnsNotifier.ValueChanged += VisibleColumnsChanged;
            
            actualWidthNotifier = new WeakPropertyChangeNotifier(AssociatedObject, FrameworkElement.ActualWidthProperty);
            actualWidthNotifier.ValueChanged += ActualWidthChanged;
        }
        
        protected override void OnDetaching()
        {
            visibleColumnsNotifier.ValueChanged -= VisibleColumnsChanged;
            actualWidthNotifier.ValueChanged -= ActualWidthChanged;
            base.OnDetaching();
        }
        
        private void VisibleColumnsChanged(object sender, System.EventArgs e)
        {
            AdjustColumnsWidth();
        }

        private void ActualWidthChanged(object sender, System.EventArgs e)
        {
            AdjustColumnsWidth();
        }

        private void AdjustColumnsWidth()
        {
            var view = (GridTableView) AssociatedObject;

            if (view.VisibleColumns.Count == 0)
                return;

            if (view.ActualWidth == 0)
                // Gets called too soon and actual width not set as of yet
                return;

            // Fixed-width columns keep their size and only take space away from the rest. Example:
            // ActualWidth 800 with one fixed column of 184 leaves 800 - 16 - 184 = 600, so three
            // flexible columns get 200 each.
            var width = view.ActualWidth - 16 - view.VisibleColumns
                .Where(column => column.FixedWidth)
                .Sum(column => column.Width.Value);

            var count = view.VisibleColumns.Count(column => !column.FixedWidth);
            
            // With no flexible columns, count is 0 and the double division gives infinity or NaN,
            // but the loop below then has no column to change.
            var columnWidth = width / count;
            if (columnWidth < 120) // Threshold
                return;

            foreach (var column in view.VisibleColumns.Where(column => !column.FixedWidth))
            {
                // Each flexible column gets the shared width or its own MinWidth, whichever is
                // larger.
                column.Width = columnWidth > column.MinWidth ? columnWidth : column.MinWidth;
            }
        }
    }
}
