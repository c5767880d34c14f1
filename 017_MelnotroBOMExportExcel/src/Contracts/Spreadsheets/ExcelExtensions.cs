/*
 * Lazily walks the used cells of an IExcel in row-major order, asking for each row's used columns
 * only when that row is reached.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.Export.Excel.Contracts.Spreadsheets;

public static class ExcelExtensions
{
    public static IEnumerable<CellPosition> UsedCells(this IExcel excel)
    {
        foreach (int row in excel.UsedRows)
        {
            foreach (int col in excel.UsedColsIn(row))
            {
                yield return new(row, col);
            }
        }
    }
}
