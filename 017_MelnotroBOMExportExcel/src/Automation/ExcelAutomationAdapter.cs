/*
 * Drives Excel through late-bound COM calls for the BOM exporter. Its state is the Excel
 * application, created lazily by the Application property unless one was passed in, and the
 * workbook set by the Create and Open methods. It also holds the file format recorded by the
 * Create methods, from which SaveWorkbook picks Excel's save format; OpenWorkbook records none.
 * Paging follows Excel's own layout: GetPageCount sums each sheet's printed pages, and
 * GetPageAsMetafile copies one page's cells as a picture and reads it back through the Win32
 * clipboard calls at the end. Dispose closes the workbook unsaved and quits only an Excel it
 * started.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Melnotro.BOM.Export.Excel.Contracts.Spreadsheets;

namespace Melnotro.BOM.Export.Excel.Automation
{
    /// <summary>
    /// IExcel on top of Microsoft Excel's automation objects (late bound, so no Excel interop
    /// assembly is needed). Callers use zero-based rows and columns while Excel indexes from 1.
    /// Most members act on the active sheet, and a workbook must be created or opened before any
    /// other call. Without an installed Excel the first workbook call throws.
    /// </summary>
    public sealed class ExcelAutomationAdapter : IExcel
    {
        // Excel's constants.
        private const int xlOpenXMLWorkbook = 51;
        private const int xlOpenXMLWorkbookMacroEnabled = 52;
        private const int xlExcel8 = 56;
        private const int xlContinuous = 1;
        private const int xlThin = 2;
        private const int xlCenter = -4108;
        private const int xlPortrait = 1;
        private const int xlLandscape = 2;
        private const int xlOverThenDown = 2;
        private const int xlPrinter = 2;
        private const int xlPicture = -4147;
        /// <summary>
        /// Clipboard format id of an enhanced metafile, the form ReadClipboardMetafile asks the
        /// clipboard for.
        /// </summary>
        private const uint CF_ENHMETAFILE = 14;

        /// <summary>
        /// Null until given or until the first Application read starts Excel. Dispose sets it back
        /// to null only when it owns the application.
        /// </summary>
        private dynamic application;
        private readonly bool ownsApplication;
        private dynamic workbook;
        /// <summary>
        /// Set by CreateWorkbook and CreateWorkbookTemplated and read only by SaveWorkbook.
        /// </summary>
        private ExcelFileFormat fileFormat;

        /// <summary>
        /// Drives the given Excel application object; with null, starts an Excel of its own,
        /// hidden, which is closed on Dispose.
        /// </summary>
        public ExcelAutomationAdapter(object excelApplication)
        {
            application = excelApplication;
            // Ownership is fixed here: an application passed in is never quit, not even by
            // Dispose.
            ownsApplication = excelApplication == null;
        }

        private dynamic Application
        {
            get
            {
                if (application == null)
                {
                    Type excelType = Type.GetTypeFromProgID("Excel.Application");
                    if (excelType == null)
                        throw new InvalidOperationException("Microsoft Excel is not installed.");
                    application = Activator.CreateInstance(excelType);
                    // Hidden and with alerts off, so SaveAs and Close do not stop on prompts
                    // nobody can see.
                    application.Visible = false;
                    application.DisplayAlerts = false;
                }
                return application;
            }
        }

        private dynamic ActiveSheet => workbook.ActiveSheet;

        /// <summary>
        /// Converts zero-based positions to Excel's one-based indexing: Cell(0, 0) is A1 and
        /// Cell(2, 1) is B3.
        /// </summary>
        private dynamic Cell(int row, int col) => ActiveSheet.Cells[row + 1, col + 1];

        private dynamic Range(int top, int left, int bottom, int right) =>
            ActiveSheet.Range[Cell(top, left), Cell(bottom, right)];

        public void Dispose()
        {
            if (workbook != null)
            {
                // Close(false) discards unsaved changes. The workbook is closed before Excel
                // quits, and each COM object is released so this wrapper does not keep the Excel
                // process alive.
                workbook.Close(false);
                Marshal.ReleaseComObject(workbook);
                workbook = null;
            }
            if (application != null && ownsApplication)
            {
                application.Quit();
                Marshal.ReleaseComObject(application);
                application = null;
            }
        }

        public void CreateWorkbook(ExcelFileFormat fileFormat)
        {
            this.fileFormat = fileFormat;
            // Workbooks.Add goes through Application, so this is where an owned Excel is started.
            workbook = Application.Workbooks.Add();
        }

        public void CreateWorkbookTemplated(string templateFileName, ExcelFileFormat fileFormat)
        {
            this.fileFormat = fileFormat;
            workbook = Application.Workbooks.Add(templateFileName);
        }

        public void OpenWorkbook(string fileName)
        {
            workbook = Application.Workbooks.Open(fileName);
        }

        public void SaveWorkbook(string fileName)
        {
            int format;
            switch (fileFormat)
            {
                case ExcelFileFormat.Xls:
                    format = xlExcel8;
                    break;
                case ExcelFileFormat.Xlsm:
                    format = xlOpenXMLWorkbookMacroEnabled;
                    break;
                default:
                    format = xlOpenXMLWorkbook;
                    break;
            }
            // Recalculating first stores up-to-date formula results in the saved file.
            Application.Calculate();
            workbook.SaveAs(fileName, format);
        }

        public string WorkbookFile => workbook?.FullName;

        public int AddWorksheet()
        {
            dynamic sheets = workbook.Worksheets;
            // Type.Missing for Before and the last sheet for After appends the new sheet at the
            // end. With 3 sheets the new one becomes the 4th, and 3 is returned as its zero-based
            // index.
            sheets.Add(Type.Missing, sheets[sheets.Count]);
            return sheets.Count - 1;
        }

        public int WorksheetCount => workbook.Worksheets.Count;

        public void ActivateWorksheet(int index)
        {
            workbook.Worksheets[index + 1].Activate();
        }

        public string WorksheetName
        {
            get => ActiveSheet.Name;
            set => ActiveSheet.Name = value;
        }

        /// <summary>
        /// For example, rowPosition 4 and rowCount 2 insert Excel rows "5:6", which are zero-based
        /// rows 4 and 5.
        /// </summary>
        public void InsertRows(int rowPosition, int rowCount)
        {
            // The new rows start at rowPosition (zero-based) and take the format of the row above.
            ActiveSheet.Rows[$"{rowPosition + 1}:{rowPosition + rowCount}"].Insert();
        }

        public void CopyRows(int sourceTop, int sourceBottom, int targetTop, IntRange? suggestedUsedColumnRange = null)
        {
            // Without a suggested range, the columns come from the sheet's used range. The copied
            // block keeps its columns and lands with its top row at targetTop.
            IntRange columns = suggestedUsedColumnRange ?? UsedColsIn(sourceTop);
            Range(sourceTop, columns.Min, sourceBottom, columns.Max).Copy(Cell(targetTop, columns.Min));
        }

        public bool TryGetCellText(int row, int col, out string validText)
        {
            // Value2 gives numbers as double and text as string, so only error codes come back as
            // int. An empty cell gives null and also returns false.
            object value = Cell(row, col).Value2;
            validText = null;
            // Excel hands error values to automation as Int32 error codes.
            if (value is int) return false;
            validText = value?.ToString();
            return validText != null;
        }

        public bool IsFormulaCell(int row, int col) => (bool)Cell(row, col).HasFormula;

        public void SetCellValue(int row, int col, object value)
        {
            Cell(row, col).Value2 = value;
        }

        public void SetCellLink(int row, int col, string url, string text, string tip)
        {
            ActiveSheet.Hyperlinks.Add(Cell(row, col), url, Type.Missing, tip, text);
        }

        public void WriteRange(int top, int left, object[,] values)
        {
            // The range is sized from the array in one COM call: a 3-by-2 array at top 1, left 0
            // fills A2:B4.
            Range(top, left, top + values.GetLength(0) - 1, left + values.GetLength(1) - 1).Value2 = values;
        }

        public IntRange UsedRows
        {
            get
            {
                dynamic used = ActiveSheet.UsedRange;
                // Max is the zero-based last used row. A used range starting at row 3 with 8 rows
                // ends at Excel row 10, so Max is 3 + 8 - 2 = 9. Min is always 0, whatever the
                // first used row.
                return new IntRange(0, (int)used.Row + (int)used.Rows.Count - 2);
            }
        }

        public IntRange UsedColsIn(int row)
        {
            dynamic used = ActiveSheet.UsedRange;
            // Same arithmetic on the used columns: columns C through E give 3 + 3 - 2 = 4, which
            // is zero-based column E.
            return new IntRange(0, (int)used.Column + (int)used.Columns.Count - 2);
        }

        /// <summary>
        /// Address[false, false] asks for a relative address, such as B3 rather than $B$3.
        /// </summary>
        public string GetCellAddress(int row, int col) => Cell(row, col).Address[false, false];

        public void DrawCage(CellRange rect)
        {
            // A void range draws nothing. Otherwise every inner border becomes a continuous line
            // and the outline a thin one.
            if (rect.IsVoid) return;
            dynamic range = Range(rect.Top, rect.Left, rect.Bottom, rect.Right);
            range.Borders.LineStyle = xlContinuous;
            range.BorderAround(xlContinuous, xlThin);
        }

        public void FillCells(CellRange rect)
        {
            if (rect.IsVoid) return;
            // ToOle turns the color into the OLE color value that Excel's Color property takes.
            Range(rect.Top, rect.Left, rect.Bottom, rect.Right).Interior.Color = ColorTranslator.ToOle(Color.Silver);
        }

        public void SetColumnWidth(int col, double widthInches)
        {
            // Excel's column width counts characters of the standard font, about 13 to the inch.
            ActiveSheet.Columns[col + 1].ColumnWidth = widthInches * 13;
        }

        public void ApplyPageSettings(IBomPageOptions settings)
        {
            // Applied to every worksheet, not only the active one. Page breaks are reset first so
            // Excel lays out the pages anew.
            foreach (dynamic sheet in workbook.Worksheets)
            {
                dynamic pageSetup = sheet.PageSetup;
                sheet.ResetAllPageBreaks();
                pageSetup.Orientation = settings.Orientation == Orientation.Landscape ? xlLandscape : xlPortrait;
                if (!settings.PaperIndexUnknown)
                    pageSetup.PaperSize = settings.PaperIndex;
                pageSetup.CenterHorizontally = settings.CenterHorizontal;
                pageSetup.CenterVertically = settings.CenterVertical;

                // Margins start at 0.3 inch. A positive offset in mils widens the left or top
                // margin, but only on an axis that is not centered.
                double left = 0.3, top = 0.3;
                if (!settings.CenterHorizontal && settings.LeftOffset > 0)
                    left += ExportHelper.MilsToInches(settings.LeftOffset);
                if (!settings.CenterVertical && settings.TopOffset > 0)
                    top += ExportHelper.MilsToInches(settings.TopOffset);
                // InchesToPoints converts the margins, because PageSetup margins are in points.
                pageSetup.LeftMargin = Application.InchesToPoints(left);
                pageSetup.TopMargin = Application.InchesToPoints(top);
                pageSetup.RightMargin = Application.InchesToPoints(0.3);
                pageSetup.BottomMargin = Application.InchesToPoints(0.3);
                pageSetup.HeaderMargin = 0;
                pageSetup.FooterMargin = 0;

                switch (settings.PrintScaleMode)
                {
                    case PrintScaleMode.NormalPercent:
                        // The percent is clamped to 10 through 400: a PrintScale of 1.5 gives 150,
                        // 0.05 gives 10, and 5 gives 400.
                        pageSetup.Zoom = Math.Min(Math.Max((int)(settings.PrintScale * 100), 10), 400);
                        pageSetup.Order = xlOverThenDown;
                        break;
                    case PrintScaleMode.FitOnePageNormal:
                        // Setting Zoom to false hands scaling to FitToPagesWide and
                        // FitToPagesTall. In the next case, FitToPagesTall = false keeps one page
                        // wide but leaves the height unbounded.
                        pageSetup.Zoom = false;
                        pageSetup.FitToPagesWide = 1;
                        pageSetup.FitToPagesTall = 1;
                        break;
                    case PrintScaleMode.FitPaperWidth:
                        pageSetup.Zoom = false;
                        pageSetup.FitToPagesWide = 1;
                        pageSetup.FitToPagesTall = false;
                        break;
                    default:
                        // Any other mode throws, after the earlier sheets in the loop have already
                        // been changed.
                        throw new ArgumentOutOfRangeException();
                }

                // Every print kind other than Colored prints in black and white.
                pageSetup.BlackAndWhite = settings.PrintKind != PrintKind.Colored;
            }
        }

        public void SetColumnsTitleForNoTemplatedWorkbook()
        {
            if (workbook.Worksheets.Count < 1) return;
            dynamic sheet = workbook.Worksheets[1];
            sheet.Rows[1].Interior.Color = ColorTranslator.ToOle(Color.LightGray);
            // Row 1 of the first sheet is shaded and repeated at the top of each of that sheet's
            // printed pages.
            sheet.PageSetup.PrintTitleRows = "$1:$1";
        }

        public void SetMarkupForNoTemplatedWorkbook()
        {
            foreach (dynamic sheet in workbook.Worksheets)
            {
                dynamic used = sheet.UsedRange;
                // Wrapping and vertical centering cover only each sheet's used range at call time,
                // so cells filled later are not affected.
                used.WrapText = true;
                used.VerticalAlignment = xlCenter;
            }
        }

        public int GetPageCount(bool firstSheetOnly)
        {
            if (workbook == null)
                return 0;

            int pageCount = 0;
            foreach (dynamic sheet in workbook.Worksheets)
            {
                // Counts pages as Excel's page setup reports them; with firstSheetOnly, only the
                // first sheet is counted.
                pageCount += (int)sheet.PageSetup.Pages.Count;
                if (firstSheetOnly)
                    break;
            }
            return pageCount;
        }

        /// <summary>
        /// The page's block of cells as Excel prints it, copied as a picture and read from the
        /// clipboard as an enhanced metafile. Pages run down each sheet between its horizontal page
        /// breaks.
        /// </summary>
        public byte[] GetPageAsMetafile(int pageIndex, out long dataSize, bool firstSheetOnly)
        {
            dataSize = 0;
            if (workbook == null)
                return null;

            foreach (dynamic sheet in workbook.Worksheets)
            {
                dynamic used = sheet.UsedRange;
                int firstRow = used.Row, lastRow = firstRow + (int)used.Rows.Count - 1;
                int firstCol = used.Column, lastCol = firstCol + (int)used.Columns.Count - 1;
                int breaks = sheet.HPageBreaks.Count;
                // pageIndex counts down once per page across the sheets. Index 0 is the first page
                // of the first sheet, and an index past the last page ends in null.
                for (int page = 0; page <= breaks; page++, pageIndex--)
                {
                    // HPageBreaks is one-based, and a break's row starts the next page. Used rows
                    // 1 to 100 with breaks at rows 41 and 81 give pages 1–40, 41–80 and 81–100.
                    int top = page == 0 ? firstRow : (int)sheet.HPageBreaks[page].Location.Row;
                    int bottom = page == breaks ? lastRow : (int)sheet.HPageBreaks[page + 1].Location.Row - 1;
                    if (pageIndex == 0)
                    {
                        // Each page spans all used columns. It is copied to the clipboard as a
                        // printed picture and read back at once.
                        sheet.Range[sheet.Cells[top, firstCol], sheet.Cells[bottom, lastCol]].CopyPicture(xlPrinter, xlPicture);
                        return ReadClipboardMetafile(out dataSize);
                    }
                }
                if (firstSheetOnly)
                    break;
            }
            return null;
        }

        public void ExportToPdf(string fileName, bool firstSheetOnly)
        {
            const int xlTypePDF = 0;
            // Worksheets[1] is the first sheet; otherwise the whole workbook goes into one PDF.
            if (firstSheetOnly)
                workbook.Worksheets[1].ExportAsFixedFormat(xlTypePDF, fileName);
            else
                workbook.ExportAsFixedFormat(xlTypePDF, fileName);
        }

        public void AutoFitColumnSize(int col)
        {
            ActiveSheet.Columns[col + 1].AutoFit();
        }

        private static byte[] ReadClipboardMetafile(out long dataSize)
        {
            dataSize = 0;
            // No owner window is given. If the clipboard cannot be opened, the result is null and
            // dataSize stays 0.
            if (!OpenClipboard(IntPtr.Zero))
                return null;
            try
            {
                IntPtr metafile = GetClipboardData(CF_ENHMETAFILE);
                if (metafile == IntPtr.Zero)
                    return null;
                // The first call, with no buffer, returns the needed size; the second fills an
                // array of that size.
                uint size = GetEnhMetaFileBits(metafile, 0, null);
                var data = new byte[size];
                GetEnhMetaFileBits(metafile, size, data);
                dataSize = size;
                return data;
            }
            finally
            {
                // The clipboard is always closed, including on the null return above.
                CloseClipboard();
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool OpenClipboard(IntPtr owner);

        [DllImport("user32.dll")]
        private static extern IntPtr GetClipboardData(uint format);

        [DllImport("user32.dll")]
        private static extern bool CloseClipboard();

        [DllImport("gdi32.dll")]
        private static extern uint GetEnhMetaFileBits(IntPtr metafile, uint size, byte[] data);
    }
}
