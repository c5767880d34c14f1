/*
 * Grid control whose search pushes the search string into the master view and into each master
 * row's detail grid, then reports whether any visible row shows the text. Search sets IsFiltering
 * for the detail refresh and layout pass, and clears it in a finally block even when a detail grid
 * cannot be obtained. RefreshDetailsDataSources expands collapsed master rows so that every detail
 * grid exists before it is filtered. ExistsAnyFilteredRow inspects the realized visual tree, so it
 * must run after UpdateLayout.
 */
using System;
using System.Linq;

using DevExpress.Data;
using DevExpress.Xpf.Grid;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Controls;

public class LayersGridControl : Grid
{
	/// <summary>
	/// Use to prevent flicker when switching from unfiltered to filtered state
	/// (Changes to Master row like being expanded during Filter was causing flicker)
	/// </summary>
	public bool IsFiltering { get; set; }

	public override bool Search(string searchText)
	{
		// A null search is treated as empty. IndexOf with an empty string returns 0, so any row
		// that holds a TextBlock then counts as a match.
		searchText = searchText ?? string.Empty;

		View.SearchPanelHighlightResults = !IsHighlightCustomSearchAdorners;
		View.SearchString = searchText;
		IsFiltering = true;

		try
		{
			RefreshDetailsDataSources(searchText);
			UpdateLayout();
		}
		finally
		{
			IsFiltering = false;
		}

		return ExistsAnyFilteredRow(searchText);
	}

	private void RefreshDetailsDataSources(string searchText)
	{
		int nrRowHandles = DataController.ListSource.Count;

		for (int rowIndex = 0; rowIndex < nrRowHandles; rowIndex++)
		{
			int dataRowHandle = this.GetRowHandleByListIndex(rowIndex);

			// The descriptor is picked by list index, so the multi-detail descriptor needs one
			// entry per master row, in list order.
			var descriptor = (DetailDescriptor as MultiDetailDescriptor)?.DetailDescriptors[rowIndex]
				as DataControlDetailDescriptor;

			var detailGrid = this.GetDetail(dataRowHandle, descriptor) as GridControl;

			if (detailGrid == null)
			{
				this.ExpandMasterRow(dataRowHandle, descriptor);
				detailGrid = this.GetDetail(dataRowHandle, descriptor) as GridControl;
			}

			if (detailGrid == null)
			{
				throw new InvalidOperationException(
					"detailGrid must not be null. Row not expanded correctly or not visible or rowHandle invalid");
			}

			detailGrid.View.SearchString = searchText;
			detailGrid.RefreshData();
		}
	}

	private bool ExistsAnyFilteredRow(string searchText)
	{
		// Early exit iteration if any row check positive
		foreach (var row in this.FindVisualChildren<RowControl>())
		{
			var matchText = row.FindVisualChildren<TextBlock>().Any(
				tb => tb.Text.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) > -1);

			if (matchText)
			{
				return true;
			}
		}

		return false;
	}
}
