/*
 * After a DataGrid width change, waits 200 ms, sets each column width to 0 and then restores the
 * saved value, so the grid recomputes its column sizes.
 */
namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.Behaviors;

using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

public class FixColumnsResizingBehavior : Behavior<DataGrid>
{
	/// <summary>
	/// True from the start of the delay until widths are restored, so resize events in that window
	/// are ignored.
	/// </summary>
	private bool columnsRefreshIsRequested;

	protected override void OnAttached()
	{
		base.OnAttached();

		this.AssociatedObject.SizeChanged += this.DataGrid_OnSizeChanged;
	}

	protected override void OnDetaching()
	{
		this.AssociatedObject.SizeChanged -= this.DataGrid_OnSizeChanged;

		base.OnDetaching();
	}

	private void DataGrid_OnSizeChanged(object sender, SizeChangedEventArgs e)
	{
		// Height-only changes need no column refresh.
		if (!e.WidthChanged)
			return;

		this.RefreshColumnsWidthWithDelay((DataGrid)sender);
	}

	private async void RefreshColumnsWidthWithDelay(DataGrid dataGrid)
	{
		if (this.columnsRefreshIsRequested)
			return;

		this.columnsRefreshIsRequested = true;
		
		try
		{
			await Task.Delay(200);
			List<DataGridLength> columnWidths = new(dataGrid.Columns.Count);

			foreach (DataGridColumn column in dataGrid.Columns)
			{
				columnWidths.Add(column.Width);
				// Zeroing first makes the later reassignment a real property change, so star and
				// auto widths get recalculated.
				column.Width = 0;
			}

			for (var i = 0; i < dataGrid.Columns.Count; i++)
				dataGrid.Columns[i].Width = columnWidths[i];
		}
		finally
		{
			// Reset in finally so a failed refresh doesn't block later ones.
			this.columnsRefreshIsRequested = false;
		}
	}
}
