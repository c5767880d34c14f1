/*
 * Extends the DevExpress table view so that header clicks and changes to the visible columns go to
 * bound commands instead of being handled directly. A header click changes the sort or group order
 * on the column's ColumnViewModel and then executes SortCommand with the field name and Shift
 * state. Changes to visible columns are observed through a property descriptor and sent as a list
 * of column view models. Setting VisualStateManager hands the view's grid to that manager.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using DevExpress.Data;
using DevExpress.Xpf.Grid;

namespace Melnotro.Edp.ComponentSearch.View.CustomControl
{
    public class TableViewEx : GridTableView
    {
        public static readonly DependencyProperty SortCommandProperty =
            DependencyProperty.Register("SortCommand", typeof(ICommand), typeof(TableViewEx), new PropertyMetadata(null));

        public static readonly DependencyProperty VisibleColumnsChangedCommandProperty =
            DependencyProperty.Register("VisibleColumnsChangedCommand", typeof(ICommand), typeof(TableViewEx), new PropertyMetadata(null));

        /// <summary>
        /// The change callback copies Grid into each new non-null manager, so the manager can work
        /// on the grid shown by this view.
        /// </summary>
        public static readonly DependencyProperty VisualStateManagerProperty =
            DependencyProperty.Register("VisualStateManager", typeof(GridVisualStateManager), typeof(TableViewEx),
                new PropertyMetadata(null, GroupingStateManagerChanged));

        public TableViewEx()
        {
            // AddValueChanged keeps the view subscribed until RemoveValueChanged is called, so
            // Unloaded removes the handler and Loaded re-adds it. Removing first on Loaded
            // prevents a double subscription: construct gives 1 handler, Loaded removes then adds
            // (still 1), Unloaded gives 0, and reloading gives 1 again.
            DependencyPropertyDescriptor listener = DependencyPropertyDescriptor.FromProperty(VisibleColumnsProperty, typeof(GridTableView));
            listener.AddValueChanged(this, OnVisibleColumnsChanged);
            Loaded += (s, e) =>
            {
                listener.RemoveValueChanged(this, OnVisibleColumnsChanged);
                listener.AddValueChanged(this, OnVisibleColumnsChanged);
            };
            Unloaded += (s, e) => listener.RemoveValueChanged(this, OnVisibleColumnsChanged);
        }

        public GridVisualStateManager VisualStateManager
        {
            get
            {
                return (GridVisualStateManager)GetValue(VisualStateManagerProperty);
            }

            set
            {
                SetValue(VisualStateManagerProperty, value);
            }
        }

        public ICommand SortCommand
        {
            get
            {
                return (ICommand)GetValue(SortCommandProperty);
            }

            set
            {
                SetValue(SortCommandProperty, value);
            }
        }

        public ICommand VisibleColumnsChangedCommand
        {
            get
            {
                return (ICommand)GetValue(VisibleColumnsChangedCommandProperty);
            }

            set
            {
                SetValue(VisibleColumnsChangedCommandProperty, value);
            }
        }

        /// <summary>
        /// The base handler is never called, so the grid never sorts on its own; with no executable
        /// SortCommand a click does nothing. isCtrl is ignored.
        /// </summary>
        protected override void OnColumnHeaderClick(ColumnBase column, bool isShift, bool isCtrl)
        {
            if (SortCommand != null && SortCommand.CanExecute(null))
            {
                // Every column must carry a ColumnViewModel as its DataContext.
                if (!(column.DataContext is ColumnViewModel model))
                {
                    throw new ArgumentException("Unexpected DataContext type");
                }

                // A grouped column flips its group order. Other columns go from None to Ascending
                // and then alternate Ascending and Descending, so a click never returns a column
                // to None.
                if (model.IsGrouped())
                {
                    model.GroupSortOrder = model.GroupSortOrder == ColumnSortOrder.Ascending
                        ? ColumnSortOrder.Descending
                        : ColumnSortOrder.Ascending;
                }
                else
                {
                    if (model.SortOrder == ColumnSortOrder.None)
                    {
                        model.SortOrder = ColumnSortOrder.Ascending;
                    }
                    else
                    {
                        model.SortOrder = model.SortOrder == ColumnSortOrder.Ascending
                        ? ColumnSortOrder.Descending
                        : ColumnSortOrder.Ascending;
                    }
                }

                // The model already holds the new order when the command runs.
                var sortEventArgs = new ColumnSortEventArgs
                {
                    ColumnName = column.FieldName,
                    IsShiftPressed = isShift
                };
                SortCommand.Execute(sortEventArgs);
            }
        }

        private static void GroupingStateManagerChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            TableViewEx tableViewEx = (TableViewEx)dependencyObject;
            if (tableViewEx.VisualStateManager != null)
            {
                tableViewEx.VisualStateManager.AttachedGrid = tableViewEx.Grid;
            }
        }

        private void OnVisibleColumnsChanged(object sender, EventArgs e)
        {
            // Columns are listed in visible order; a column whose DataContext is not a
            // ColumnViewModel appears as null.
            VisibleColumnsChangedCommand?.Execute(VisibleColumns.Select(c => c.DataContext as ColumnViewModel).ToList());
        }
    }
}
