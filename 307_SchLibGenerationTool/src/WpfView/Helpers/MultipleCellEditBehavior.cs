/*
 * Behavior that copies a value being entered into one grid cell to the other selected cells, then
 * refreshes the grid once the edit ends. CellValueChanging does the copying and sets wasMultiEdit;
 * a change to the current cell runs AfterEditCommand and refreshes, and a focused-row change also
 * refreshes, so the flag carries state between these events.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Mvvm.UI.Interactivity;
using SchLibGenerationTool.Common;

namespace SchLibGenerationTool.WpfView.Helpers
{
	public class MultipleCellEditBehavior : Behavior<TableView>
	{
		/// <summary>
		/// Set when a value was spread to other cells and cleared by RefreshGridIfNeeded, so
		/// RefreshData runs once per multi-cell edit.
		/// </summary>
		private bool wasMultiEdit;

		public static readonly DependencyProperty AfterEditCommandProperty =
			DependencyProperty.Register("AfterEditCommand", typeof(ICommand), typeof(MultipleCellEditBehavior), new PropertyMetadata());

		private TableView View
		{
			get { return AssociatedObject; }
		}

		private GridControl Grid
		{
			get { return View.DataControl as GridControl; }
		}

		public ICommand AfterEditCommand
		{
			get { return (ICommand)GetValue(AfterEditCommandProperty); }
			set { SetValue(AfterEditCommandProperty, value); }
		}

		protected override void OnAttached()
		{
			base.OnAttached();
			View.CellValueChanging += View_CellValueChanging;
			View.CellValueChanged += View_CellValueChanged;
			View.FocusedRowHandleChanged += View_FocusedRowHandleChanged;
		}

		protected override void OnDetaching()
		{
			View.CellValueChanging -= View_CellValueChanging;
			View.CellValueChanged -= View_CellValueChanged;
			View.FocusedRowHandleChanged -= View_FocusedRowHandleChanged;
			base.OnDetaching();
		}

		private void View_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			var selectedCells = View.GetSelectedCells();
			if (selectedCells.Count > 1)
			{
				// The edited cell itself is excluded. With a combo box editor only cells in the
				// current column receive the value; otherwise only cells whose column holds
				// strings do. For example, with three string cells and one non-string cell
				// selected, typing into one string cell copies the value to the other two.
				var editableSelectedCells = selectedCells
					.Where(cell => cell.RowHandle != e.RowHandle || cell.Column != e.Column)
					.Where(cell => View.ActiveEditor is ComboBoxEdit ? cell.Column == Grid.CurrentColumn : cell.Column.FieldType == typeof(string));

				if (editableSelectedCells.Any())
				{
					wasMultiEdit = true;
					foreach (var selectedCell in editableSelectedCells)
					{
						Grid.SetCellValue(selectedCell.RowHandle, selectedCell.Column, e.Value);
					}
				}
			}
			// Combo box changes are posted at once, so the chosen value is committed without
			// leaving the cell.
			if (View.ActiveEditor is ComboBoxEdit)
			{
				((TableView)sender).PostEditor();
			}
		}

		private void View_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// Only a change to the current column and current item runs the command and the
			// refresh; changes reported for other cells are ignored.
			if (e.Column == Grid.CurrentColumn && e.Row == Grid.CurrentItem)
			{
				CommandHelper.TryExecute(AfterEditCommand, null);
				RefreshGridIfNeeded();
			}
		}

		private void View_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
		{
			RefreshGridIfNeeded();
		}

		private void RefreshGridIfNeeded()
		{
			if (wasMultiEdit)
			{
				wasMultiEdit = false;
				Grid.RefreshData();
			}
		}
	}
}
