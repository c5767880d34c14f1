/*
 * Fills an opened template workbook one sheet at a time. On each sheet it first replaces every
 * "Field=name" cell with the data source's field value. It then looks for the single row of
 * "Column=name" cells and extends the template rows below it to the data source's row count. Each
 * column's values are written beneath its header. Unknown columns, failures while writing a
 * column, and header entries spread over more than one row are recorded in Errors instead of being
 * thrown. A sheet without column entries only gets its fields replaced, and the first sheet is
 * re-activated at the end.
 */
namespace Melnotro.BOM.Export.Excel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Data;
    using Contracts.Data;
    using Contracts.Spreadsheets;

    public class TemplatedWorkbookExporter
    {
        /// <summary>
        /// Errors from every sheet collect in this one list, and this class never clears it.
        /// </summary>
        readonly List<string> errors = new();

        IExcel Excel { get; }
        IExportDataSource DataSource { get; }
        IProgressCallback Progress { get; }

        public IReadOnlyList<string> Errors => errors.AsReadOnly();

        public TemplatedWorkbookExporter(IExcel excel, IExportDataSource dataSource, IProgressCallback progress)
        {
            Excel = excel;
            DataSource = dataSource;
            Progress = progress;
        }

        public void FillInWorkbook()
        {
            if (Excel.WorksheetCount <= 0)
            {
                return;
            }

            // WorksheetCount is read again on every pass, and each sheet is activated before it is
            // filled because all IExcel calls act on the active sheet.
            for (int i = 0; i < Excel.WorksheetCount; i++)
            {
                Excel.ActivateWorksheet(i);
                FillInActiveSheet();
            }

            Excel.ActivateWorksheet(0);
        }

        /// <summary>
        /// Check if excel cell is Template cell of the given entry type.
        /// </summary>
        /// <param name="excel">Interface to MS Excel.</param>
        /// <param name="entry">Template entry type like 'Column' or 'Field'.</param>
        /// <param name="row">Excel cell row.</param>
        /// <param name="col">Excel cell column.</param>
        /// <param name="entryValue">Returned found key value.</param>
        /// <returns>True, if template cell is matching.</returns>
        static bool TryGetTemplateEntry(IExcel excel, string entry, int row, int col, out string? entryValue)
        {
            entryValue = null;
            if (!excel.TryGetCellText(row, col, out var text))
            {
                return false;
            }

            // The cell text is trimmed, must begin with the entry word and must contain "=". Cells
            // holding formulas are rejected even when their displayed text matches.
            text = text.Trim();
            if (!text.StartsWith(entry))
            {
                return false;
            }

            int sepIndex = text.IndexOf("=", StringComparison.Ordinal);
            if (sepIndex < 0)
            {
                return false;
            }

            if (excel.IsFormulaCell(row, col))
            {
                return false;
            }

            // Takes the trimmed text after the first "=", e.g. "  Column = PartNo " gives
            // "PartNo".
            entryValue = text.Substring(sepIndex + 1, text.Length - sepIndex - 1).Trim();
            return true;
        }

        /// <summary>
        /// Extends the template table below the header row to rowCount formatted rows (header+1 to
        /// header+rowCount). Rows are inserted when the template has too few, and then template
        /// rows are copied in doubling blocks for the columns used in the template row, so only a
        /// logarithmic number of CopyRows calls is made.
        /// </summary>
        void ExtendGridBlank(IExcel excel, int headerRowIdx, int templateTableRowsToCopyFromCount, int templateTableRowsTotalCount, int rowCount)
        {
            int rowsToCopyStartIdx = headerRowIdx + templateTableRowsToCopyFromCount;
            // The tick total is an estimate: about one tick per inserted row plus one per copy
            // pass, and the number of passes grows with log2 of rowCount.
            var progressTotalTics = rowCount - templateTableRowsToCopyFromCount + (int)Math.Ceiling(Math.Log(rowCount, 2)) - 2;

            using (Progress.BeginEnd("Inserting new rows for Sheet: " + excel.WorksheetName, progressTotalTics))
            {
                // Rows are inserted only when the data needs more rows than
                // templateTableRowsTotalCount, and Update advances by the number inserted.
                if (rowCount > templateTableRowsTotalCount)
                {
                    excel.InsertRows(rowsToCopyStartIdx + 1, rowCount - templateTableRowsTotalCount);
                    Progress.Update(rowCount - templateTableRowsTotalCount);
                }

                var usedColsIn = excel.UsedColsIn(rowsToCopyStartIdx);

                int last = rowsToCopyStartIdx - 1 + rowCount - 1;
                int sourceStartRow = rowsToCopyStartIdx - 1;
                var destinationStartRow = rowsToCopyStartIdx;

                // destinationStartRow is the last row already formatted, and each pass copies
                // everything from sourceStartRow up to it. Trace with header 0 and rowCount 5:
                // start 2, last 5; the first pass copies rows 1-2 to 3-4; the second copies row 1
                // to 5, then stops.
                while (destinationStartRow < last)
                {
                    var rowsToCopy = Math.Min(destinationStartRow - sourceStartRow + 1, last - destinationStartRow);
                    excel.CopyRows(sourceStartRow, sourceStartRow + rowsToCopy - 1, destinationStartRow + 1, usedColsIn);

                    destinationStartRow += rowsToCopy;
                    Progress.Update(1);
                }
            }
        }

        void FillInActiveSheet()
        {
            using (Progress.BeginEnd("Preparing report fields for Sheet: " + Excel.WorksheetName, 0))
            {
                FillInReportWideFields();
            }
            // Fields are replaced before the table is located, so the table step scans cells that
            // already hold field values.
            WriteTable();
        }

        void WriteTable()
        {
            // With no header row, or with column entries on more than one row, the table is
            // skipped and only the field replacements stay on this sheet.
            if (!TryFindRowWithColumnHeader(out var rowWithColumnTemplateEntry))
            {
                return;
            }

            // Resize grid space to fit components count.
            ExtendGridBlank(Excel, rowWithColumnTemplateEntry, 2, 3, DataSource.RowCount);

            // Populate grid.
            FillInTableCells(rowWithColumnTemplateEntry);
        }

        void FillInTableCells(int headerRow)
        {
            // Visits only the used cells of the header row. Each "Column=" cell gets the column's
            // display name, and the values are written below it starting one row down.
            var columnsWithFieldsFound = Excel.UsedColsIn(headerRow);

            using (Progress.BeginEnd("Populating data for Sheet: " + Excel.WorksheetName, columnsWithFieldsFound.Count))
            {
                foreach (var col in columnsWithFieldsFound)
                {
                    Progress.Update(1);
                    if (TryGetTemplateEntry(Excel, "Column", headerRow, col, out var columnName))
                    {
                        try
                        {
                            // For an unknown column, the header cell gets an error marker and the
                            // name is logged, and the remaining columns are still filled.
                            if (!DataSource.TryGetColumnDefinition(columnName, out var templateColumnEntry))
                            {
                                Excel.SetCellValue(headerRow, col, "#Column Name Error:' " + columnName);
                                errors.Add("No data for Column=" + columnName + " found");

                                continue;
                            }

                            // Write header cell.
                            Excel.SetCellValue(headerRow, col, templateColumnEntry.DisplayName);

                            // Rows without a value stay null in the one-column array. Values pass
                            // through GetEscapedExcelFormula, so text starting with "=" is stored
                            // as text, not as a formula.
                            bool isColumnDataExists = false;

                            // Write values for rows.
                            var valuesTable = new object[DataSource.RowCount, 1];
                            for (int row = 0; row < DataSource.RowCount; row++)
                            {
                                if (DataSource.TryGetRowCellValue(row, templateColumnEntry.Name, out object columnValue))
                                {
                                    valuesTable[row, 0] = ExportHelper.GetEscapedExcelFormula(columnValue);

                                    isColumnDataExists = true;
                                }
                            }

                            // Do not fill cells outside grid.
                            if (isColumnDataExists)
                            {
                                // If no row has a value, nothing is written, and the cells below
                                // keep the content they got from the row copying.
                                Excel.WriteRange(headerRow + 1, col, valuesTable);
                            }
                        }
                        catch (Exception err)
                        {
                            // Any exception while filling this column is logged with its message,
                            // and the loop goes on with the next column.
                            errors.Add("Failed To Update Cells For Field: " + columnName + "\n\nReason: " + err.Message);
                        }
                    }
                }
            }
        }

        void FillInReportWideFields()
        {
            // Checks every used cell on the active sheet. A found field is written with a leading
            // apostrophe so Excel stores it as text; e.g. "Field=Project" with value "H12" becomes
            // "'H12". A missing field leaves a visible "not found" marker.
            var cells = this.Excel.UsedCells();
            foreach (var cell in cells)
            {
                if (TryGetTemplateEntry(Excel, "Field", cell.Row, cell.Column, out var fieldName))
                {
                    var replacementText = DataSource.TryGetFieldValue(fieldName, out var fieldValue)
                        ? ("'" + fieldValue)
                        : $"<Parameter {fieldName} not found>";

                    Excel.SetCellValue(cell.Row, cell.Column, replacementText);
                }
            }
        }

        /// <summary>
        /// Every "Column=" entry must sit on one row. A second row records an error naming both
        /// cells and returns false with -1. No entries at all also yield -1 and false, through the
        /// initial (-1,-1) position.
        /// </summary>
        bool TryFindRowWithColumnHeader(out int headerRowIdx)
        {
            var columnHeaderRow = new CellPosition(-1, -1);
            List<CellPosition> cells;
            using (Progress.BeginEnd("Preparing data for Sheet: " + Excel.WorksheetName, 0))
            {
                cells = Excel.UsedCells().ToList();
            }

            using (Progress.BeginEnd("Updating fields for Sheet: " + Excel.WorksheetName, cells.Count))
            {
                foreach (var cell in cells)
                {
                    Progress.Update(1);

                    if (TryGetTemplateEntry(Excel, "Column", cell.Row, cell.Column, out var columnName))
                    {
                        if (columnHeaderRow.Row >= 0 && cell.Row != columnHeaderRow.Row)
                        {
                            errors.Add("More than one spreadsheet row has Column Fields\n\n" +
                                       $"Cells {Excel.GetCellAddress(cell.Row, cell.Column)} and {Excel.GetCellAddress(columnHeaderRow.Row, columnHeaderRow.Column)}'");

                            headerRowIdx = -1;
                            return false;
                        }

                        // Keeps the latest matching cell. Only its row is returned, and its column
                        // is used only in the error message.
                        columnHeaderRow = cell;
                    }
                }
            }

            headerRowIdx = columnHeaderRow.Row;
            return (columnHeaderRow.Row >= 0);
        }
    }
}
