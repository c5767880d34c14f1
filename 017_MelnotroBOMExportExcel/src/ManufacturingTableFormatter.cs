/*
 * Writes a list of enum-keyed rows as a bordered table on the active worksheet. The header row
 * comes from the enum member names, and each dictionary in the list becomes one body row below it.
 */
namespace Melnotro.BOM.Export.Excel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Melnotro.BOM.Export.Excel.Contracts.Spreadsheets;

    public class ManufacturingTableFormatter
    {
        public ManufacturingTableFormatter(IExcel excel)
        {
            Excel = excel;
        }
        IExcel Excel { get; }

        public void WriteTable<T>(CellPosition position, List<Dictionary<T, string>> values,
            HashSet<T> columnsToExclude)
            where T : struct, Enum
        {
            // Columns follow the order Enum.GetValues returns (by underlying value) with the
            // excluded members removed. Except also removes duplicate members that share a value.
            var enumValues = Enum.GetValues(typeof(T)).Cast<T>().Except(columnsToExclude).ToArray();
            // Header text replaces underscores with spaces, e.g. a member Wire_Length becomes
            // "Wire Length".
            var headers = enumValues.Select(e => e.ToString().Replace("_", " ")).ToArray();
            var valuesTable = new object[values.Count, headers.Length];

            for (var i = 0; i < headers.Length; i++)
            {
                var key = enumValues[i];
                for (var j = 0; j < values.Count; j++)
                {
                    var row = values[j];
                    // A missing key or a null value becomes an empty string, so every body cell
                    // receives a value.
                    valuesTable[j, i] = (row.TryGetValue(key, out var value) ? value : null) ?? string.Empty;
                }
            }

            var headerRect = WriteHeader(position, headers);
            var bodyStartPosition = position.Add(headerRect.Height, 0);
            var bodyRect = WriteBody(bodyStartPosition, valuesTable);
            FormatGrid(headerRect, bodyRect);
        }

        void FormatGrid(CellRange headerRect, CellRange bodyRect)
        {
            Excel.DrawCage(headerRect);
            Excel.FillCells(headerRect);

            Excel.DrawCage(bodyRect);

            // Autofits columns by absolute index from 0 up to the header width, which lines up
            // with the table when it starts in column 0, as WriteTable's caller places it.
            for (int i = 0; i < headerRect.Width; i++)
            {
                Excel.AutoFitColumnSize(i);
            }
        }

        CellRange WriteBody(CellPosition position, object[,] values)
        {
            Excel.WriteRange(position.Row, position.Column, values);

            // CellRange takes the width (column count) before the height (row count), hence
            // GetLength(1) before GetLength(0).
            return new CellRange(position, values.GetLength(1), values.GetLength(0));
        }

        CellRange WriteHeader(CellPosition position, string[] headers)
        {
            for (int i = 0; i < headers.Length; i++)
            {
                Excel.SetCellValue(position.Row, position.Column + i, headers[i]);
            }

            return new CellRange(position, headers.Length, 1);
        }
    }
}
