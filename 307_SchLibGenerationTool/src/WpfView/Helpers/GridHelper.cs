/*
 * Attached property that mirrors a DevExpress grid's selected cells into a bindable List<Cell>,
 * two-way by default. Setting it subscribes to the grid's SelectionChanged, clearing it
 * unsubscribes, and each selection change rebuilds the list and writes it back through the same
 * property.
 */
using DevExpress.Xpf.Grid;
using SchLibGenerationTool.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SchLibGenerationTool.WpfView.Helpers
{
	public class GridHelper : DependencyObject
	{
		public static readonly DependencyProperty SelectedCellsProperty =
			DependencyProperty.RegisterAttached("SelectedCells", typeof(List<Cell>), typeof(GridHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnChanged));

		public static List<Cell> GetSelectedCells(DependencyObject obj)
		{
			return (List<Cell>)obj.GetValue(SelectedCellsProperty);
		}

		public static void SetSelectedCells(DependencyObject obj, List<Cell> value)
		{
			obj.SetValue(SelectedCellsProperty, value);
		}

		private static void OnChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
		{
			var grid = dp as GridControl;
			// Subscribes only when the old value is null and unsubscribes only when the new value
			// is null, so replacing one list with another, as Grid_SelectionChanged does, keeps a
			// single handler attached.
			if (e.OldValue == null)
			{
				grid.SelectionChanged += Grid_SelectionChanged;
			}

			if (e.NewValue == null)
			{
				grid.SelectionChanged -= Grid_SelectionChanged;
			}
		}

		private static void Grid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
		{
			var view = e.Source as TableView;
			var gc = view.Grid;
			// Cells without a column are skipped; each kept cell records its column's visible
			// index, its row handle and the grid's current value for it.
			var selectedCells = view.GetSelectedCells().Where(c => c.Column != null).Select(cell => new Cell { ColumnIndex = cell.Column.VisibleIndex, RowIndex = cell.RowHandle, Value = gc.GetCellValue(cell.RowHandle, cell.Column) }).ToList();
			
			SetSelectedCells(gc, selectedCells);
		}
	}
}
