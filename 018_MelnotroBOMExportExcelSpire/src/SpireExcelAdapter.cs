/*
 * Implements the IExcel spreadsheet contract on top of the Spire.Xls library. A single Workbook
 * field is created or loaded first, and every other member works on it, mostly through its active
 * worksheet. Callers use 0-based row and column indices, which each cell method turns into Spire's
 * 1-based ones by adding 1. ApplyPageSettings writes page setup that the page-count and metafile
 * methods read back to decide whether the first sheet is rendered as one page or page by page from
 * Spire's split-page info. Saving and PDF export clear an existing target file, recompute formulas
 * and run under a temporary en-US thread culture.
 */
using Melnotro.BOM.Export.Excel.Contracts.Spreadsheets;
using Spire.Xls;
using Spire.Xls.Core;
using Spire.Xls.Core.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using CellRange = Spire.Xls.CellRange;

namespace Melnotro.BOM.Export.Excel.Spire
{
    /// <summary>
    /// Converts Spire ranges into the PageColRow shape that the metafile rendering methods consume.
    /// </summary>
    static class Extensions
    {
        /// <summary>
        /// Copies the range's first and last row and column numbers unchanged, so the result stays
        /// in Spire's 1-based numbering, which is what ToEMFStream later receives.
        /// </summary>
        public static PageColRow ToPageColRow(this CellRange range)
        {
            return new PageColRow
            {
                StartRow = range.Row,
                EndRow = range.LastRow,
                StartCol = range.Column,
                EndCol = range.LastColumn
            };
        }
    }

    public class SpireExcelAdapter : IExcel
    {
        /// <summary>
        /// Culture name used by ExecuteWithEnglishCulture; it is compared case-insensitively with
        /// the current thread culture's name.
        /// </summary>
        private const string EnglishCultureName = "en-US";

        /// <summary>
        /// Target format chosen at creation time; SaveWorkbook reads it to pick the Spire Excel
        /// version and throws for any value it does not map.
        /// </summary>
        private ExcelFileFormat fileFormat;
        /// <summary>
        /// Null until CreateWorkbook or OpenWorkbook runs; most members dereference it directly, so
        /// one of those must be called first.
        /// </summary>
        private Workbook workbook;

        private Worksheet ActiveSheet => workbook.ActiveSheet;

        /// <summary>
        /// Does nothing when no workbook was ever created or opened.
        /// </summary>
        public void Dispose()
        {
            workbook?.Dispose();
        }

        public void CreateWorkbook(ExcelFileFormat fileFormat)
        {
            this.fileFormat = fileFormat;
            workbook = new Workbook();
        }

        /// <summary>
        /// The format is stored before the template loads, and the load runs under en-US culture,
        /// the same culture used later when saving.
        /// </summary>
        public void CreateWorkbookTemplated(string templateFileName, ExcelFileFormat fileFormat)
        {
            CreateWorkbook(fileFormat);
            ExecuteWithEnglishCulture(() => workbook.LoadTemplateFromFile(templateFileName));
        }

        /// <summary>
        /// Loads an existing file into a fresh Workbook object that all later calls operate on.
        /// </summary>
        public void OpenWorkbook(string fileName)
        {
            workbook = new Workbook();
            workbook.LoadFromFile(fileName);
        }

        /// <summary>
        /// An existing target is deleted first; if deletion fails for any reason, the exception is
        /// replaced by FileLockedCannotWriteException naming the file.
        /// </summary>
        public void SaveWorkbook(string fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch
                {
                    throw new FileLockedCannotWriteException(fileName);
                }
            }

            // The whole save runs under en-US culture, and the caller's culture is restored
            // afterwards even when saving throws.
            ExecuteWithEnglishCulture(() =>
            {
                // Formula values are recalculated before writing so the saved file holds current
                // results.
                workbook.CalculateAllValue();
                ApplyCellsTextWrapping();
                switch (fileFormat)
                {
                    // Only these three formats can be saved; anything else raises
                    // ArgumentOutOfRangeException inside the culture wrapper.
                    case ExcelFileFormat.XlsxModern:
                        workbook.SaveToFile(fileName, ExcelVersion.Version2013);
                        break;
                    case ExcelFileFormat.Xlsx:
                    case ExcelFileFormat.Xlsm:
                        workbook.SaveToFile(fileName, ExcelVersion.Version2016);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(fileFormat), fileFormat, null);
                }                
            });
        }

        /// <summary>
        /// Null when no workbook exists.
        /// </summary>
        public string WorkbookFile => workbook?.FileName;

        /// <summary>
        /// Appends a sheet and returns its 0-based position in the Worksheets collection, which is
        /// the index ActivateWorksheet accepts.
        /// </summary>
        public int AddWorksheet()
        {
            Worksheet worksheet = workbook.Worksheets.Add();
            return workbook.Worksheets.IndexOf(worksheet);
        }

        public int WorksheetCount => workbook.Worksheets.Count;

        /// <summary>
        /// The index is a 0-based position in the workbook's sheet collection; later per-cell calls
        /// act on the sheet activated here.
        /// </summary>
        public void ActivateWorksheet(int index)
        {
            workbook.Worksheets[index].Activate();
        }
        public string WorksheetName
        {
            get => ActiveSheet.Name;
            // Names pass through CreateSafeSheetName, so reading the name back can differ from the
            // value assigned.
            set => ActiveSheet.Name = CreateSafeSheetName(value);
        }

        /// <summary>
        /// Rows are inserted starting at 0-based rowPosition (1-based rowPosition + 1), with
        /// FormatAsBefore so they follow the formatting of the row before them.
        /// </summary>
        public void InsertRows(int rowPosition, int rowCount)
        {
            ActiveSheet.InsertRow(rowPosition + 1, rowCount, InsertOptionsType.FormatAsBefore);
        }

        /// <summary>
        /// Copies 0-based rows sourceTop..sourceBottom, both inclusive, to start at targetTop, over
        /// a column span that is either supplied by the caller or computed from the sheet.
        /// </summary>
        public void CopyRows(int sourceTop, int sourceBottom, int targetTop, IntRange? suggestedUsedColumnRange = null)
        {
            int firstColumn, lastColumn;
            if (suggestedUsedColumnRange != null)
            {
                firstColumn = suggestedUsedColumnRange.Value.Min;
                lastColumn = suggestedUsedColumnRange.Value.Max;
            }
            else
            {
                // Without a hint, each source row's used columns are gathered and the widest span
                // is taken; UsedColsIn gives 0..LastColumn-1 for every row, so with LastColumn 8
                // the span is columns 0..7.
                var usedColumnRanges = Enumerable.Range(sourceTop, (sourceBottom - sourceTop + 1)).Select(row => UsedColsIn(row)).ToList();
                firstColumn = usedColumnRanges.Min(range => range.Min);
                lastColumn = usedColumnRanges.Max(range => range.Max);
            }

            // Both corners are shifted to Spire's 1-based numbering; the target is given only as
            // its top-left cell, and the copy extends from there.
            CellRange sourceRows = ActiveSheet.Range[
                sourceTop + 1, firstColumn + 1,
                sourceBottom + 1, lastColumn + 1];

            CellRange target = ActiveSheet.Range[
                targetTop + 1, firstColumn + 1];

            ActiveSheet.Copy(sourceRows, target, true, true, true);

            if (sourceRows.Rows.Length != 0)
            {
                // Only the first source row's height is read and applied to every target row, so
                // rows of different heights come out uniform; a height of 0 or less leaves target
                // heights as they are.
                double rowHeight = sourceRows.Rows.First().RowHeight;
                if (rowHeight > 0)
                {
                    // Rows are counted inclusively: sourceTop 2 and sourceBottom 4 give count 3.
                    int count = sourceBottom - sourceTop + 1;
                    for (var i = 0; i < count; ++i)
                    {
                        ActiveSheet.Rows[targetTop + i].RowHeight = rowHeight;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false with null text when the cell holds an error value, and false when Value2
        /// is null; otherwise it returns the value's string form.
        /// </summary>
        public bool TryGetCellText(int row, int col, out string validText)
        {
            CellRange cell = ActiveSheet.Range[row + 1, col + 1];
            validText = null;
            if (cell.HasError) return false;
            validText = cell.Value2?.ToString();
            return validText != null;
        }

        public bool IsFormulaCell(int row, int col)
        {
            CellRange cell = ActiveSheet.Range[row + 1, col + 1];
            return cell.HasFormula;
        }

        public void SetCellValue(int row, int col, object value)
        {
            CellRange cell = ActiveSheet.Range[row + 1, col + 1];
            cell.Value2 = value;
        }

        public void SetCellLink(int row, int col, string url, string text, string tip)
        {
            CellRange cell = ActiveSheet.Range[row + 1, col + 1];
            HyperLink link = ActiveSheet.HyperLinks.Add(cell);
            link.Type = HyperLinkType.Url;
            link.TextToDisplay = text;
            link.Address = url;
            link.ScreenTip = tip;
        }

        /// <summary>
        /// Writes a 2-D block of values whose top-left cell lands at 0-based (top, left).
        /// </summary>
        public void WriteRange(int top, int left, object[,] values)
        {
            // spire method InsertArray() doesn't support null values so empty strings are used instead.
            object[,] localValues = new object[values.GetLength(0), values.GetLength(1)];
            // Array.Copy follows the flattened element order and both arrays have the same
            // dimensions, so every element lands at the same [r, c]; the null replacement below
            // then leaves the caller's array unchanged.
            Array.Copy(values, 0, localValues, 0, values.Length);
            for (int r = 0; r < localValues.GetLength(0); r++)
            {
                for (int c = 0; c < localValues.GetLength(1); c++)
                {
                    if (localValues[r, c] == null)
                    {
                        localValues[r, c] = "";
                    }
                }
            }
            ActiveSheet.InsertArray(localValues, top + 1, left + 1);
        }

        public IntRange UsedRows
        {
            get
            {
                // Spire's LastRow is 1-based, so LastRow 10 gives the 0-based range 0..9.
                return new IntRange(0, ActiveSheet.LastRow - 1);
            }
        }

        /// <summary>
        /// The result depends only on the sheet's LastColumn: with LastColumn 8, any row gets 0..7.
        /// </summary>
        public IntRange UsedColsIn(int row)
        {
            return new IntRange(0, ActiveSheet.LastColumn - 1);
        }

        /// <summary>
        /// Converts the 0-based position to Spire's 1-based cell before asking for its local
        /// address text.
        /// </summary>
        public string GetCellAddress(int row, int col)
        {
            CellRange cell = ActiveSheet.Range[row + 1, col + 1];
            return cell.RangeAddressLocal;
        }

        /// <summary>
        /// A void rectangle is ignored; a single cell gets only an outer thin border, while larger
        /// ranges also get thin lines between their cells.
        /// </summary>
        public void DrawCage(Contracts.Spreadsheets.CellRange rect)
        {
            if (rect.IsVoid) return;
            CellRange range = ActiveSheet.Range[rect.Top + 1, rect.Left + 1, rect.Bottom + 1, rect.Right + 1];
            if (rect.Height != 1 || rect.Width != 1)
            {
                range.BorderInside(LineStyleType.Thin);
            }
            range.BorderAround(LineStyleType.Thin);
        }

        /// <summary>
        /// Shades every cell of the rectangle silver; void rectangles are skipped.
        /// </summary>
        public void FillCells(Contracts.Spreadsheets.CellRange rect)
        {
            if (rect.IsVoid) return;
            CellRange range = ActiveSheet.Range[rect.Top + 1, rect.Left + 1, rect.Bottom + 1, rect.Right + 1];
            range.Style.Color = Color.Silver;
        }

        /// <summary>
        /// Worked example: 2 inches gives 26, and 28.6 is what Spire receives for column col + 1.
        /// </summary>
        public void SetColumnWidth(int col, double widthInches)
        {
            // approximate colWidth = colWidth * 13 formula
            double colWidthPx = widthInches * 13;
            // Additional multiplication to avoid text clipping in some cases
            ActiveSheet.SetColumnWidth(col + 1, colWidthPx * 1.1);
        }

        /// <summary>
        /// Applies the same print settings to every worksheet; an unknown orientation, scale mode
        /// or print kind throws ArgumentOutOfRangeException partway through, leaving earlier sheets
        /// already changed.
        /// </summary>
        public void ApplyPageSettings(Melnotro.BOM.Export.IBomPageOptions settings)
        {
            foreach (IWorksheet sheet in workbook.Worksheets)
            {
                IPageSetup pageSetup = sheet.PageSetup;

                // Only concrete Worksheet instances expose the page break collections cleared
                // here.
                Worksheet wsheet = sheet as Worksheet;
                if (wsheet != null)
                {
                    // erase page breaks because disturbs proper group printing
                    wsheet.VPageBreaks.Clear();
                    wsheet.HPageBreaks.Clear();
                }

                switch (settings.Orientation)
                {
                    case Orientation.Portrait:
                        pageSetup.Orientation = PageOrientationType.Portrait; break;
                    case Orientation.Landscape:
                        pageSetup.Orientation = PageOrientationType.Landscape; break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // PaperIndex is cast straight to Spire's PaperSizeType, so its numbering must
                // match that enum; when the index is unknown, the sheet keeps its current paper
                // size.
                if (!settings.PaperIndexUnknown)
                {
                    pageSetup.PaperSize = (PaperSizeType)settings.PaperIndex;
                }

                pageSetup.CenterHorizontally = settings.CenterHorizontal;
                pageSetup.CenterVertically = settings.CenterVertical;

                // Each of these two edges starts from a 0.3 inch margin before any offset is
                // added.
                pageSetup.LeftMargin = 0.3;
                pageSetup.TopMargin = 0.3;

                // An offset is added only on an axis that is not centered, and only when positive,
                // after conversion from mils to inches.
                if (!settings.CenterHorizontal && settings.LeftOffset > 0)
                {
                    pageSetup.LeftMargin += ExportHelper.MilsToInches(settings.LeftOffset);
                }
                if (!settings.CenterVertical && settings.TopOffset > 0)
                {
                    pageSetup.TopMargin += ExportHelper.MilsToInches(settings.TopOffset);
                }

                pageSetup.RightMargin = 0.3;
                pageSetup.BottomMargin = 0.3;
                pageSetup.HeaderMarginInch = 0.0;
                pageSetup.FooterMarginInch = 0.0;

                int scale;

                switch (settings.PrintScaleMode)
                {
                    case PrintScaleMode.NormalPercent:
                        // PrintScale is a factor: 1.25 becomes 125 percent, 0.05 clamps up to 10
                        // and 5.0 clamps down to 400; the cast truncates, so 0.999 gives 99.
                        scale = (int)(settings.PrintScale * 100);
                        scale = Math.Max(scale, 10);
                        scale = Math.Min(scale, 400);
                        pageSetup.Zoom = scale;

                        // Zero fit counts plus IsFitToPage false leave the zoom percentage in
                        // charge of scaling; GetWorksheetScaleMode reads IsFitToPage false back as
                        // NormalPercent.
                        pageSetup.FitToPagesWide = 0;
                        pageSetup.FitToPagesTall = 0;

                        pageSetup.IsFitToPage = false;
                        pageSetup.Order = OrderType.OverThenDown;

                        break;

                    // One page wide by one tall is the exact pair GetWorksheetScaleMode maps to
                    // FitOnePageNormal, so page counting and rendering then treat the first sheet
                    // as one page; changing these values breaks that round trip.
                    case PrintScaleMode.FitOnePageNormal:
                        pageSetup.FitToPagesWide = 1;
                        pageSetup.FitToPagesTall = 1;
                        pageSetup.IsFitToPage = true;
                        break;

                    // A tall count of 0 leaves the number of pages down unlimited while width is
                    // fitted to one page; GetWorksheetScaleMode maps this pair back to
                    // FitPaperWidth.
                    case PrintScaleMode.FitPaperWidth:
                        pageSetup.FitToPagesWide = 1;
                        pageSetup.FitToPagesTall = 0;
                        pageSetup.IsFitToPage = true;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                switch (settings.PrintKind)
                {
                    case PrintKind.Colored:
                        pageSetup.BlackAndWhite = false;
                        break;

                    // Both monochrome kinds print black and white; only Colored keeps color.
                    case PrintKind.Monochrome:
                    case PrintKind.NearMonochrome:
                        pageSetup.BlackAndWhite = true;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Shades the first row light gray and makes row 1 the print title repeated on each printed
        /// page; the loop ends after the first sheet, so other sheets are left untouched.
        /// </summary>
        public void SetColumnsTitleForNoTemplatedWorkbook()
        {
            foreach (IWorksheet sheet in workbook.Worksheets)
            {
                var rows = sheet.Rows;

                if(rows.Length > 0)
                {
                    IXLSRange firstRow = rows[0];
                    firstRow.Style.Color = Color.LightGray;
                }

                sheet.PageSetup.PrintTitleRows = "$1:$1";
                break;
            }
        }

        /// <summary>
        /// For every sheet with content, all allocated cells get text wrapping and vertical
        /// centering; blank sheets are skipped.
        /// </summary>
        public void SetMarkupForNoTemplatedWorkbook()
        {
            foreach (IWorksheet sheet in workbook.Worksheets)
            { 
                IXLSRange allocatedRange = sheet.AllocatedRange;

                if(!allocatedRange.IsBlank)
                {
                    allocatedRange.Style.WrapText = true;
                    allocatedRange.VerticalAlignment = VerticalAlignType.Center;
                }
            }
        }

        /// <summary>
        /// Returns 0 without a workbook, and 1 when the first sheet is set to fit one page, because
        /// GetPageAsMetafile then renders that sheet as a single image.
        /// </summary>
        public int GetPageCount(bool firstSheetOnly)
        {
            if (workbook == null)
                return 0;

            // Checking print scale mode to avoid wrong pages count
            if (GetWorkbookScaleMode() == PrintScaleMode.FitOnePageNormal)
                return 1;

            int pageCount = 0;
            // Spire returns one page dictionary per sheet; their sizes are summed, or only the
            // first is counted when firstSheetOnly is set.
            var sheetList = workbook.GetSplitPageInfo();
            foreach (var scheetInfos in sheetList)
            {
                pageCount += scheetInfos.Count;
                if (firstSheetOnly)
                    break;
            }
            return pageCount;
        }

        /// <summary>
        /// Page indices are 0-based and run across sheets in the same order GetPageCount counts
        /// them; dataSize tells how many bytes of the returned buffer hold metafile data.
        /// </summary>
        public byte[] GetPageAsMetafile(int pageIndex, out long dataSize, bool firstSheetOnly)
        {
            dataSize = 0;
            if (workbook == null)
                return null;

            // Checking print scale mode to avoid wrong pages count
            if (GetWorkbookScaleMode() == PrintScaleMode.FitOnePageNormal)
                return GetFirstSheetAsMetafile(out dataSize);

            // An index past the last page yields null.
            return GetPageDataAsMetafile(pageIndex, out dataSize, firstSheetOnly);
        }

        /// <summary>
        /// Clears any existing target the same way SaveWorkbook does, then writes a PDF under en-US
        /// culture.
        /// </summary>
        public void ExportToPdf(string fileName, bool firstSheetOnly)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch
                {
                    throw new FileLockedCannotWriteException(fileName);
                }
            }

            // With firstSheetOnly, every sheet after the first is removed from this workbook
            // object itself, so later saves or page queries on the same adapter see only one
            // sheet.
            while (firstSheetOnly && workbook.Worksheets.Count > 1)
                workbook.Worksheets.RemoveAt(workbook.Worksheets.Count - 1);

            ExecuteWithEnglishCulture(() =>
            {
                workbook.CalculateAllValue();
                ApplyCellsTextWrapping();
                // Medium slant-dash-dot borders become plain medium before rendering, for the
                // reason noted in ConvertBorderLineStyle.
                ConvertBorderLineStyle(LineStyleType.MediumSlantDashDot, LineStyleType.Medium);

                workbook.SaveToFile(fileName, FileFormat.PDF);
            });            
        }

        /// <summary>
        /// Produces a sheet name of at most 31 characters: null becomes "null", an empty string
        /// becomes "empty", the listed characters turn into replaceChar, and a leading or trailing
        /// apostrophe is replaced too.
        /// </summary>
        private static string CreateSafeSheetName(string nameProposal, char replaceChar = ' ')
        {
            if (nameProposal == null)
                return "null";

            if (nameProposal.Length < 1)
                return "empty";

            // Truncation happens before the scan, so "trailing apostrophe" means the last of the
            // kept characters; "'Parts'" becomes " Parts " and "A/B" becomes "A B".
            int nameLength = Math.Min(31, nameProposal.Length);
            var name = new StringBuilder(nameProposal.Substring(0, nameLength));

            for (int i = 0; i < nameLength; ++i)
            {
                switch (name[i])
                {
                    case '\0':
                    case '\x3':
                    case '*':
                    case '/':
                    case ':':
                    case '?':
                    case '[':
                    case '\\':
                    case ']':
                        name[i] = replaceChar;
                        break;

                    case '\'':
                        // 1st and last chars can't be apostrophe
                        if (i == 0 || i == nameLength - 1)
                            name[i] = replaceChar;
                        break;
                }
            }

            return name.ToString();
        }

        /// <summary>
        /// Walks sheets and their pages in order, counting pages across sheets until pageIndex is
        /// reached; if sheet 0 has 3 pages and sheet 1 has 2, pageIndex 4 is the second page of
        /// sheet 1.
        /// </summary>
        private byte[] GetPageDataAsMetafile(int pageIndex, out long dataSize, bool firstSheetOnly)
        {
            dataSize = 0;
            int pageCounter = 0;
            int sheetIdx = 0;
            var sheetList = workbook.GetSplitPageInfo();

            foreach (Dictionary<int, PageColRow> scheetInfos in sheetList)
            {
                // The nth page dictionary is paired with the nth worksheet by position.
                Worksheet sheet = workbook.Worksheets[sheetIdx++];

                foreach (var info in scheetInfos)
                {
                    if (pageCounter++ == pageIndex)
                    {
                        PageColRow pageRange = info.Value;
                        return GetRangeDataAsMetafile(sheet, pageRange, out dataSize);
                    }
                }
                // With firstSheetOnly, an index beyond the first sheet's pages returns null.
                if (firstSheetOnly)
                    break;
            }
            return null;
        }

        /// <summary>
        /// Renders the first sheet's whole allocated range as one metafile, regardless of page
        /// breaks; a workbook with no sheets throws.
        /// </summary>
        private byte[] GetFirstSheetAsMetafile(out long dataSize)
        {
            if (workbook.Worksheets.Count < 1)
                throw new Exception("No sheets in workbook found.");

            Worksheet sheet = workbook.Worksheets[0];
            PageColRow pageRange = sheet.AllocatedRange.ToPageColRow();
            return GetRangeDataAsMetafile(sheet, pageRange, out dataSize);
        }

        /// <summary>
        /// Renders the given rectangle of the sheet to an EMF image in memory.
        /// </summary>
        private byte[] GetRangeDataAsMetafile(Worksheet sheet, PageColRow pageRange, out long dataSize)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                sheet.ToEMFStream(stream, pageRange.StartRow, pageRange.StartCol, pageRange.EndRow, pageRange.EndCol);
                dataSize = stream.Length;
                // GetBuffer returns the stream's internal array, which can be longer than the
                // written data, so callers must rely on dataSize rather than the array length.
                return stream.GetBuffer();
            }
        }

        /// <summary>
        /// The first sheet's setup alone decides the mode for the whole workbook; a workbook with
        /// no sheets yields null.
        /// </summary>
        private PrintScaleMode? GetWorkbookScaleMode()
        {
            if (workbook.Worksheets.Count < 1)
                return null;

            Worksheet sheet = workbook.Worksheets[0];
            return GetWorksheetScaleMode(sheet);
        }

        /// <summary>
        /// Reverses the fit settings written by ApplyPageSettings; any other fit combination, such
        /// as two pages wide, returns null.
        /// </summary>
        private PrintScaleMode? GetWorksheetScaleMode(Worksheet sheet)
        {
            PageSetup pageSetup = sheet.PageSetup;

            if (!pageSetup.IsFitToPage)
                return PrintScaleMode.NormalPercent;

            if (pageSetup.FitToPagesWide == 1 && pageSetup.FitToPagesTall == 1)
                return PrintScaleMode.FitOnePageNormal;

            if (pageSetup.FitToPagesWide == 1 && pageSetup.FitToPagesTall == 0)
                return PrintScaleMode.FitPaperWidth;

            return null;
        }

        /// <summary>
        /// This function fixes wrong multipages printing in Excel
        /// Unbinds all worksheets from all source files.
        /// External links are replaced with plain numbers.
        /// </summary>
        private void BreakExcelSourcesLinks()
        {
            foreach (IWorksheet sheet in workbook.Worksheets)
            {
                foreach (IXLSRange range in sheet.Cells)
                {
                    if (range.HasExternalFormula)
                    {
                        XlsRange xlsRange = range as XlsRange;
                        if (xlsRange != null)
                        {
                            object formulaValue = xlsRange.FormulaValue;
                            range.Clear(ExcelClearOptions.ClearContent);
                            range.Value2 = formulaValue;
                        }
                    }
                }
            }
        }

        private void ApplyCellsTextWrapping()
        {
        }

        /// <summary>
        /// Visits every border of every cell on every sheet and replaces only borders that
        /// currently use fromStyle.
        /// </summary>
        private void ConvertBorderLineStyle(LineStyleType fromStyle, LineStyleType toStyle)
        {
            foreach (IWorksheet sheet in workbook.Worksheets)
            {
                foreach (IXLSRange range in sheet.Cells)
                {
                    // BORDER_MEDIUM_SLANTED_DASH_DOT causes exceptions in Floating License
                    foreach (IBorder border in range.Borders)
                    {
                        if (border.LineStyle == fromStyle)
                            border.LineStyle = toStyle;
                    }
                }
            }
        }

        /// <summary>
        /// Switches only CurrentCulture, not CurrentUICulture, and returns the previous culture, or
        /// null when the thread is already en-US so that nothing needs restoring.
        /// </summary>
        private CultureInfo SetThreadEnglishCulture()
        {
            CultureInfo priorCulture = Thread.CurrentThread.CurrentCulture;

            if (EnglishCultureName.Equals(priorCulture.Name, StringComparison.OrdinalIgnoreCase))
                return null;

            Thread.CurrentThread.CurrentCulture = new CultureInfo(EnglishCultureName);
            return priorCulture;
        }

        private void RestoreThreadCulture(CultureInfo culture)
        {
            if (culture != null)
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Runs the action with en-US number and date formatting on the current thread and restores
        /// the prior culture in finally, even when the action throws; a null action does nothing.
        /// </summary>
        private void ExecuteWithEnglishCulture(Action action)
        {
            CultureInfo culture = SetThreadEnglishCulture();
            try
            {
                action?.Invoke();
            }
            finally
            {
                RestoreThreadCulture(culture);
            }
        }

        /// <summary>
        /// Sizes 0-based column col to fit its content, using Spire's 1-based column numbering.
        /// </summary>
        public void AutoFitColumnSize(int col)
        {
            ActiveSheet.AutoFitColumn(col + 1);            
        }
    }
}
