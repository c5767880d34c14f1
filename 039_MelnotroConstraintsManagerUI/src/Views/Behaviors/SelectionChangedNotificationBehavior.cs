/*
 * Keeps an attached HasSelectedCells flag on each column of a GridControl in step with the cell
 * selection, so column styles or bindings can react to it. On every selection change, the columns
 * that own selected cells are collected from the TableView, and each column's flag is set to true
 * or false.
 */
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using System.Linq;
using System.Windows;

namespace Melnotro.ConstraintsManager.UI.Views.Behaviors
{
    public class SelectionChangedNotificationBehavior : Behavior<GridControl>
    {
        public static readonly DependencyProperty HasSelectedCellsProperty = DependencyProperty.RegisterAttached(
            "HasSelectedCells",
            typeof(bool),
            typeof(SelectionChangedNotificationBehavior),
            new PropertyMetadata(false));

        public static bool GetHasSelectedCells(DependencyObject obj)
        {
            return (bool)obj.GetValue(HasSelectedCellsProperty);
        }

        public static void SetHasSelectedCells(DependencyObject obj, bool value)
        {
            obj.SetValue(HasSelectedCellsProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SelectionChanged += OnSelectionChanged;
        }

        private void OnSelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // Cells from the same column collapse into one entry, so selected cells in columns A,
            // A and C give {A, C}. The grid's view must be a TableView for this cast.
            var selectedColumns = ((TableView)AssociatedObject.View).GetSelectedCells()
                .Select(x => x.Column)
                .Distinct()
                .ToArray();

            // Every column is written, so a column whose cells are no longer selected goes back to
            // false; with {A, C} selected, B becomes false.
            foreach (var column in AssociatedObject.Columns)
            {
                column.SetValue(HasSelectedCellsProperty, selectedColumns.Contains(column));
            }
        }
    }
}
