/*
 * Supplies export data through try-pattern lookups: column definitions by name, indexed row cell
 * values, and named field values.
 */
using Melnotro.BOM.Export.Excel.Data;

namespace Melnotro.BOM.Export.Excel.Contracts.Data;

public interface IExportDataSource
{
    bool TryGetColumnDefinition(string name, out ColumnDefinition dataColumn);
    int RowCount { get; }
    bool TryGetRowCellValue(int rowIndex, string columnName, out object value);
    bool TryGetFieldValue(string fieldName, out string fieldValue);
}
