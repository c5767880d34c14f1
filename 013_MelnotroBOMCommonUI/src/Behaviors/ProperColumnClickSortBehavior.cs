/*
 * Intercepts left clicks on a column header while left Shift is held. If the grid is already
 * sorted by that column's field, it flips that sort direction in place and marks the click handled
 * so the grid's own header click does not apply. All other clicks pass through unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using DevExpress.Data.Extensions;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace Melnotro.BOM.Common.UI.Behaviors
{
    /// <summary>
    /// DevExpress does not allow to listen to column click event.
    /// This behaviour reverses sorting by an already sorted column on Shift+Click
    /// </summary>
    public class ProperColumnClickSortBehavior : Behavior<GridControl>
    {
        private GridControl Grid => AssociatedObject;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewMouseDown += AssociatedObject_PreviewMouseDown;
        }

        private void AssociatedObject_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only the left Shift key is checked, so right Shift does not trigger the reversal.
            if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Pressed && Keyboard.IsKeyDown(Key.LeftShift))
            {
                // Assumes a TreeListView; any other view type throws on this cast.
                TreeListViewHitInfo? hintInfo = ((TreeListView)Grid.View).CalcHitInfo(e.OriginalSource as DependencyObject);
                if (hintInfo.InColumnHeader)
                {
                    // Matches by field name, so in a multi-column sort only that entry flips. For
                    // example, [Name asc, Qty desc] with Shift+click on Qty becomes [Name asc, Qty
                    // asc].
                    int index = Grid.SortInfo.FindIndex(entry => entry.FieldName == hintInfo.Column.FieldName);
                    // A column that is not yet sorted is left to the grid's normal click handling.
                    if (index >= 0)
                    {
                        Grid.SortInfo[index].SortOrder = Reversed(Grid.SortInfo[index].SortOrder);
                        e.Handled = true;
                    }
                }
            }
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseDown -= AssociatedObject_PreviewMouseDown;
            base.OnDetaching();
        }

        private ListSortDirection Reversed(ListSortDirection direction)
        {
            switch (direction)
            {
                case ListSortDirection.Ascending:
                    return ListSortDirection.Descending;
                case ListSortDirection.Descending:
                    return ListSortDirection.Ascending;
                default:
                    // Both defined directions are handled, so only values cast from outside the
                    // enum reach this throw.
                    throw new ArgumentException();
            }
        }
    }
}
