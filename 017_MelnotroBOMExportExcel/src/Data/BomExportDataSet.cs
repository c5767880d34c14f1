/*
 * Adapts a BOM manager's schema to IExportDataSource: each schema component is one row, its
 * parameters are the cells, and field values come from the given report parameter list. A column
 * lookup resolves the requested name to a schema parameter, first by matching parameter names
 * ignoring case and then through ExportHelper.TryGetParamNameByColumnDisplayName, and caches the
 * resulting definition.
 */
using Melnotro.BOM.Export.Excel.Contracts.Data;
using Melnotro.BOM.Schema;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Export.Excel.Data;

public class BomExportDataSet : IExportDataSource
{
    private readonly IParameterList reportFields;
    private readonly Dictionary<string, ColumnDefinition> columns;

    private IBomManager Manager { get; }

    public BomExportDataSet(IBomManager manager, IParameterList reportFields)
    {
        Manager = manager;
        this.reportFields = reportFields;
        // Case-insensitive keys let requests that differ only in letter case share one cached
        // definition.
        this.columns = new(StringComparer.OrdinalIgnoreCase);
    }

    public int RowCount => Manager.Schema.Components.Count;

    public bool TryGetRowCellValue(int rowIndex, string columnName, out object value)
    {
        value = null;

        var component = Manager.Schema.Components[rowIndex];
        if (!component.Parameters.Contains(columnName))
        {
            return false;
        }

        var parameter = component.Parameters[(columnName)];
        value = parameter.Value;
        return true;
    }

    public bool TryGetColumnDefinition(string name, out ColumnDefinition dataColumn)
    {
        // The cache is keyed by the requested name, so a display name and its parameter name
        // become separate entries; failed lookups are not cached and are resolved again on each
        // call.
        if (columns.TryGetValue(name, out dataColumn))
        {
            return true;
        }

        string parameterName = Manager.Schema.ParameterDefinitions.FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase))?.Name;
        if (parameterName == null)
        {
            if (!ExportHelper.TryGetParamNameByColumnDisplayName(Manager, name, out parameterName))
            {
                return false;
            }
        }

        dataColumn = new (parameterName, ExportHelper.GetColumnDisplayName(Manager, parameterName));
        columns.Add(name, dataColumn);
        return true;
    }

    public bool TryGetFieldValue(string fieldName, out string fieldValue)
    {
        return reportFields.TryGet(fieldName, out fieldValue);
    }
}
