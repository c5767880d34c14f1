/*
 * Code-behind for the search edit window. It blocks closing while the view model forbids it,
 * reorders parameter rows by drag and drop, checks cell input through each row, and makes one
 * click toggle boolean cells.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using Melnotro.Controls.Wpf;
using Plugins.AdvancedSearch.Wpf.ViewModels;

namespace Plugins.AdvancedSearch.Wpf.Views
{
    public partial class SearchEditDialogView : Window
    {
        public SearchEditDialogView()
        {
            InitializeComponent();
        }

        private void SearchEditDialogView_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled only when the data context is a SearchEditDialogViewModel that
            // reports CanClose as false.
            if (DataContext is SearchEditDialogViewModel Vm && !Vm.CanClose)
            {
                e.Cancel = true;
            }
        }

        private void ProdDetailsDDM_DragOver(object sender, GridDragOverEventArgs e)
        {
            // Only the first dragged row is considered. Dropping a row onto itself is refused and
            // shows the No cursor.
            var currentRow = e.DraggedRows[0] as ParameterViewModelBase;
            e.AllowDrop = e.TargetRow != currentRow;
            e.ShowDragInfo = false;
            Mouse.SetCursor(e.TargetRow != currentRow ? Cursors.Arrow : Cursors.No);
        }

        /// <summary>
        /// Rows are moved by rewriting their Order values, which this arithmetic treats as equal to
        /// list index. Moving up: dragging index 3 before index 1 bumps rows 1 and 2 up by one and
        /// sets the dragged row to 1. Moving down: dragging index 1 after index 3 makes the target
        /// 4. Rows 1 to 3 go down by one, the dragged row included and then overwritten, and it
        /// ends at 3.
        /// </summary>
        private void ProdDetailsDDM_Drop(object sender, GridDropEventArgs e)
        {
            if (e.DraggedRows.Count == 0)
            {
                return;
            }
            var currentRow = e.DraggedRows[0] as ParameterViewModelBase;
            if (e.TargetRow != currentRow)
            {
                var targetRow = e.TargetRow as ParameterViewModelBase;
                if (targetRow != null)
                {
                    var currentIndex = (((GridDragDropManager)sender).AssociatedControl.ItemsSource as System.Collections.Generic.IList<ParameterViewModelBase>).IndexOf(currentRow);
                    var targetIndex = (((GridDragDropManager)sender).AssociatedControl.ItemsSource as System.Collections.Generic.IList<ParameterViewModelBase>).IndexOf(targetRow);
                    if (e.DropTargetType == DropTargetType.AfterTargetRow)
                    {
                        // Dropping after a row means taking the slot behind it.
                        targetIndex = targetIndex + 1;
                    }
                    if (currentIndex >= targetIndex)
                    {
                        (((GridDragDropManager)sender).AssociatedControl.ItemsSource as System.Collections.Generic.IList<ParameterViewModelBase>).Skip(targetIndex).Take(currentIndex - targetIndex).ToList().ForEach(d => d.Order++);
                        currentRow.Order = targetIndex;
                        return;
                    }

                    (((GridDragDropManager)sender).AssociatedControl.ItemsSource as System.Collections.Generic.IList<ParameterViewModelBase>).Skip(currentIndex).Take(targetIndex - currentIndex).ToList().ForEach(d => d.Order--);
                    // The dragged row has left its old slot, so every slot between it and the
                    // target shifts back by one.
                    targetIndex--;
                    currentRow.Order = targetIndex;
                }
            }
        }

        private void GridColumn_Validate(object sender, GridCellValidationEventArgs e)
        {
            var row = (ParameterViewModelBase)e.Row;
            if (row == null)
            {
                return;
            }
            // The row returns error text. Empty or null means the value is accepted. Any other
            // text marks the cell as a critical error.
            e.ErrorContent = row.ValidateValue(e.Value);
            if (!string.IsNullOrEmpty(e.ErrorContent as string))
            {
                e.IsValid = false;
                e.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            }
        }

        /// <summary>
        /// Completes the one-click toggle started on mouse down. It flips the open boolean editor
        /// and commits at once.
        /// </summary>
        private void TableView_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var view = (TableView)sender;
            if (view.DataControl.CurrentColumn.FieldType == typeof(bool) && view.ActiveEditor != null)
            {
                view.ActiveEditor.EditValue = !(bool)view.ActiveEditor.EditValue;
                view.CloseEditor();
            }
        }

        private void TableView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var view = (TableView)sender;
            var hitInfo = view.CalcHitInfo(e.OriginalSource as System.Windows.DependencyObject);
            // For a boolean cell the editor is opened on press, so that release can toggle it.
            if (hitInfo.InRowCell && hitInfo.Column.FieldType == typeof(bool))
            {
                hitInfo.Column.Focus();
                view.ShowEditor();
            }
        }
    }
}
