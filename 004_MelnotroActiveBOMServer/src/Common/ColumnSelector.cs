/*
 * Lets the user choose and reorder the visible columns of a BOM column set through a selection
 * dialog, then writes the chosen list back. Show builds one display row per column, with the
 * currently chosen ones first and marked visible. If the dialog is confirmed,
 * ProcessDialogResultColumns takes the visible rows in dialog order and moves newly added columns
 * next to related ones. A column is related when it shares a ParentHeader or, through
 * GetParameterKind, falls in the same supplier, manufacturer or details group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Server.Columns;
using Melnotro.ActiveBOM.Server.Columns.Core;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;

namespace Melnotro.ActiveBOM.Server.Common;

public class ColumnSelector
{
	private const string HelpServerName = "ActiveBOM";

	public static void Show(BomColumnsSetup columnSet, IEnumerable<BOM.Common.UI.Columns.IColumnViewModel> columnViewModels)
	{
		// The `as` cast leaves the converter null when the resource is missing or is not an
		// IValueConverter, and the rows are still built with it.
		var converter = System.Windows.Application.Current.Resources["SourceToIconConverter"] as System.Windows.Data.IValueConverter;

		IConfigurableColumnSet configurableColumnSet = columnSet;
		var lastVisibleColumns = configurableColumnSet.ChosenColumns;
		var chosenColumns = lastVisibleColumns.Select(c => CreateColumnDisplayViewModel(c, isVisible: true, converter, columnSet.Bom.Manager.Catalog));
		// Except drops the chosen columns so each column appears in only one row, and chosen rows
		// come before available ones.
		var availableColumns = configurableColumnSet.GetAvailableColumns().Except(lastVisibleColumns).Select(c => CreateColumnDisplayViewModel(c, isVisible: false, converter, columnSet.Bom.Manager.Catalog));

		var viewModel = new SelectColumnsViewModel(chosenColumns.Concat(availableColumns));

		// Only a confirmed dialog writes back, so cancelling leaves ChosenColumns unchanged.
		if (viewModel.ShowDialog(new HelpWindowDecorator(HelpServerName)))
		{
            var visibleColumns = ProcessDialogResultColumns(viewModel, lastVisibleColumns);

            configurableColumnSet.ChosenColumns = visibleColumns;
		}
	}

	private static ColumnDisplayViewModel CreateColumnDisplayViewModel(IColumn column, bool isVisible, System.Windows.Data.IValueConverter? converter, IBomCatalog? catalog)
	{
		// No tooltip is shown when the column has no provider name.
		var toolTip = string.IsNullOrEmpty(column.ProviderName) ? null : string.Format(Properties.Resources.ColumnTooltipRetrieveDataFromProviderFormat, column.ProviderName);
		return new ColumnDisplayViewModelSourced<BomColumnSource>(converter)
		{
			Origin = column,
			DisplayName = column.Header,
			Source = (column as BomColumn)!.GetSource(),
			IsVisible = isVisible,
            ExtraDetails = toolTip,
			ColumnIconSource = column.ColumnIconSource,
		};
	}

    /// <summary>
    /// Example: the last visible columns are [A(P1), B(P1), C(P2)] and D(P1) comes back appended as
    /// [A, B, C, D]. D is at index 3, which is not below the 3 kept columns, so it is moved. B is
    /// the last P1 column before the header changes, so it becomes the anchor and the result is [A,
    /// B, D, C].
    /// </summary>
    private static List<IColumn> ProcessDialogResultColumns(SelectColumnsViewModel selectColumnsViewModel, IReadOnlyList<IColumn> lastVisibleColumns)
    {
        // Old and new columns are matched by Header here, but removals below are counted by list
        // membership.
        var lastVisibleColumnNames = new HashSet<string>(lastVisibleColumns.Select(x => x.Header));

        var newVisibleColumns = selectColumnsViewModel.ColumnsSource
            .Where(col => col.IsVisible)
            .Select(col => col.Origin)
            .Cast<IColumn>()
            .ToList();

        // With no previous layout there is nothing to anchor to, so columns are just grouped by
        // ParentHeader.
        if (!lastVisibleColumns.Any())
        {
            return newVisibleColumns.OrderBy(x => x.ParentHeader).ToList();
        }

        var insertedColumns = newVisibleColumns.Where(x => !lastVisibleColumnNames.Contains(x.Header)).ToList();
        var resultVisibleColumns = newVisibleColumns.ToList();

        var removedColumns = lastVisibleColumns.Count(x => !newVisibleColumns.Contains(x));
        foreach (var insertedColumn in insertedColumns)
        {
            // The kept count is the number of previously visible columns still visible; an
            // inserted column whose dialog position falls inside that range stays where the user
            // put it.
            var isInsertOnlyOneColumn = newVisibleColumns.Count > lastVisibleColumns.Count - removedColumns;
            var isInsertedColumnBetweenLast = newVisibleColumns.IndexOf(insertedColumn) < lastVisibleColumns.Count - removedColumns;

            if (isInsertOnlyOneColumn && isInsertedColumnBetweenLast)
            {
                // if we insert one column between other
                continue;
            }

            IColumn? afterColumn = null;

            var foundParentHeader = false;
            var lastIndex = lastVisibleColumns.Count - 1;
            // Scans the old layout for the first column with the inserted column's ParentHeader,
            // then stops at the end of that header group or of its parameter-kind run; with no
            // match the last column is the anchor.
            for (var index = 0; index <= lastIndex; index++)
            {
                var currentColumn = lastVisibleColumns[index];

                if (index == lastIndex)
                {
                    // This is last column
                    afterColumn = currentColumn;
                    break;
                }

                foundParentHeader = foundParentHeader || currentColumn.ParentHeader == insertedColumn.ParentHeader;

                if (foundParentHeader)
                {
                    var nextColumn = lastVisibleColumns[index + 1];

                    var isInsertAfterLastLastColumnWithSameParentHeader = currentColumn.ParentHeader != nextColumn.ParentHeader;

                    var isDifferentParameterKind = IsSameParameterKind(currentColumn, insertedColumn) && !IsSameParameterKind(currentColumn, nextColumn);
                    
                    if (isInsertAfterLastLastColumnWithSameParentHeader || isDifferentParameterKind)
                    {
                        // Column inserted at last column with same ParentHeader or different parameter kind
                        afterColumn = currentColumn;
                        break;
                    }
                }
            }

            if (afterColumn is not null)
            {
                // The anchor index is read before the inserted column is removed from the result
                // list.
                var afterIndex = resultVisibleColumns.IndexOf(afterColumn);

                resultVisibleColumns.Remove(insertedColumn);
                // An anchor at or past the end, or not found at -1, appends.
                if (afterIndex < 0 || afterIndex >= resultVisibleColumns.Count - 1)
                {
                    resultVisibleColumns.Add(insertedColumn);
                }
                else
                {
                    resultVisibleColumns.Insert(afterIndex + 1, insertedColumn);
                }
            }
        }

        return resultVisibleColumns;
    }

    private static bool IsSameParameterKind(IColumn a, IColumn b)
    {
        var aKind = GetParameterKind(a);
        var bKind = GetParameterKind(b);
        return aKind == bKind;
    }

    private enum ParameterGroupKind
    {
        Details,
        Manufacturer,
        Supplier
    }

    /// <summary>
    /// Supplier is tested before manufacturer, so a name matching both counts as supplier; anything
    /// matching neither is Details.
    /// </summary>
    private static ParameterGroupKind GetParameterKind(IColumn column)
    {
	    string name = column.FiledName;
	    if (ParameterName.Supplier.IsSupplierParameter(name))
		    return ParameterGroupKind.Supplier;

	    if (ParameterName.Manufacturer.IsManufacturerParameter(name))
		    return ParameterGroupKind.Manufacturer;

	    return ParameterGroupKind.Details;
    }
}
