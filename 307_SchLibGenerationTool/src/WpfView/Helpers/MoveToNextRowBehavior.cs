/*
 * Behavior for a DevExpress TableView that makes Enter move editing down to the same column of the
 * next data row when the view is not set to move across columns. It closes an open popup editor,
 * looks for the next row handle that is not a group row, then selects and focuses that cell and
 * reopens its editor.
 */
using System.Linq;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Mvvm.UI.Interactivity;

namespace SchLibGenerationTool.WpfView.Helpers
{
	public class MoveToNextRowBehavior : Behavior<TableView>
	{
		private TableView View
		{
			get { return AssociatedObject; }
		}

		private GridControl Grid
		{
			get { return View.DataControl as GridControl; }
		}

		protected override void OnAttached()
		{
			base.OnAttached();
			View.PreviewKeyDown += View_PreviewKeyDown;
		}

		protected override void OnDetaching()
		{
			View.PreviewKeyDown -= View_PreviewKeyDown;
			base.OnDetaching();
		}

		private void View_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (!View.EnterMoveNextColumn && e.Key == Key.Enter)
			{
				var activeEditor = View.ActiveEditor;
				var popupEditor = activeEditor as PopupBaseEdit;
				if (popupEditor != null && popupEditor.IsPopupOpen)
				{
					popupEditor.ClosePopup();
				}
				var nextNotGroupedRowHanlde = GetNextNotGroupedRowHandle();
				// When no following data row is found and a grouped column is being edited, the
				// edit is committed instead of moving.
				if (nextNotGroupedRowHanlde == int.MinValue && activeEditor != null && View.GroupedColumns.Contains(Grid.CurrentColumn))
				{
					View.CommitEditing();
				}
				if (activeEditor != null && nextNotGroupedRowHanlde != int.MinValue)
				{
					View.Grid.UnselectAll();
					View.SelectCell(nextNotGroupedRowHanlde, (GridColumn)Grid.CurrentColumn);
					View.FocusedRowHandle = nextNotGroupedRowHanlde;
					View.ShowEditor(true);
					// Marking the key handled stops the grid's own Enter processing after the
					// move.
					e.Handled = true;
				}
			}

		}

		/// <summary>
		/// Scans forward from the focused row's visible index and skips negative handles, which are
		/// group rows; returns int.MinValue when no non-negative handle is found.
		/// </summary>
		private int GetNextNotGroupedRowHandle()
		{
			int index = Grid.GetRowVisibleIndexByHandle(View.FocusedRowHandle);
			while (index < Grid.VisibleRowCount)
			{
				var rowHandle = Grid.GetRowHandleByVisibleIndex(++index);
				if (rowHandle >= 0)
				{
					return rowHandle;
				}
			}
			return int.MinValue;
		}
	}
}
