/*
 * Adds hidden columns for field names the grid lacks, restores their saved state through the
 * settings manager, and then ensures that some column is visible.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog.ColumnsViewModels;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common;

internal class ColumnMixer(IUISettingsManager uiSettingsManager, string dialogName, string gridName)
{
    public void AppendColumnsFromFieldNames(ObservableCollectionEx<ColumnViewModel> columns, 
        IEnumerable<string> fieldNames)
    {
        // Ordinal, case-sensitive match, so a name differing only in case still gets its own
        // column; it is evaluated by ToList before columns changes.
        var fieldNamesWithoutCustomized = fieldNames.Where(fieldName => 
            !columns.Any(column => string.Equals(column.FieldName, fieldName)));
        // New columns start hidden, so only those the loaded settings mark visible appear.
        var customizedColumns = fieldNamesWithoutCustomized
            .Select(fieldName => new UnboundColumnViewModel(fieldName, null, null) { Visible = false }).ToList();
        
        uiSettingsManager.LoadColumnsState(customizedColumns, dialogName, gridName);
        columns.AddRangeSuppressChangeEvents(customizedColumns);

        // For example, if every existing and new column ends up hidden, the first column is shown.
        MakeAtLeastOneColumnVisible(columns);
    }

    private void MakeAtLeastOneColumnVisible(IList<ColumnViewModel> columns)
    {
        // Make sure at least one column will be visible.
        if (columns.Count == 0 || columns.Any(col => col.Visible))
        {
            return;
        }

        columns[0].Visible = true;
    }
}
