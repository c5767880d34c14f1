// Stand-in for Spire.XLS's Workbook: the sheets of a workbook kept by ClosedXML, loaded from and
// saved to .xlsx files; saved as PDF by the stand-in's own writer (the cells' text, page by page).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;

namespace Spire.Xls
{
    public class Workbook : IDisposable
    {
        private XLWorkbook book = new XLWorkbook();
        private Worksheet activeSheet;

        public Workbook()
        {
            Worksheets = new WorksheetsCollection(this);
        }

        internal XLWorkbook XL => book;

        public WorksheetsCollection Worksheets { get; }

        /// <summary>The file the workbook was loaded from or last saved to.</summary>
        public string FileName { get; private set; }

        public Worksheet ActiveSheet
        {
            get => activeSheet ?? Worksheets.FirstOrDefault();
            internal set
            {
                activeSheet = value;
                value.XL.SetTabActive();
            }
        }

        public void LoadFromFile(string fileName)
        {
            Load(fileName);
            FileName = fileName;
        }

        /// <summary>Loads a workbook to fill in; it keeps no file name until it is saved.</summary>
        public void LoadTemplateFromFile(string fileName) => Load(fileName);

        public void CalculateAllValue() => book.RecalculateAllFormulas();

        public void SaveToFile(string fileName, ExcelVersion version)
        {
            if (version == ExcelVersion.Version97to2003)
                throw new NotSupportedException("The Spire.XLS stand-in writes Excel 2007 and later workbooks only.");
            book.SaveAs(fileName);
            FileName = fileName;
        }

        public void SaveToFile(string fileName, FileFormat fileFormat)
        {
            if (fileFormat == FileFormat.PDF)
                PdfWriter.Write(this, fileName);
            else
                SaveToFile(fileName, fileFormat == FileFormat.Version2007 ? ExcelVersion.Version2007 : ExcelVersion.Version97to2003);
        }

        /// <summary>
        /// Each sheet's printed pages, keyed by their number on the sheet: the used block cut into
        /// rows and columns that fit the paper's printable size at the print scale (zoom, or the
        /// scale that fits the pages wide and tall), numbered in the sheet's page order.
        /// </summary>
        public List<Dictionary<int, PageColRow>> GetSplitPageInfo()
        {
            return Worksheets.Select(SplitPages).ToList();
        }

        internal static double ColumnWidthPoints(IXLWorksheet sheet, int column) => sheet.Column(column).Width * 7 * 0.75;

        internal static double PrintScale(Worksheet sheet)
        {
            PageSetup setup = sheet.PageSetup;
            if (!setup.IsFitToPage)
                return setup.Zoom / 100.0;

            (double width, double height) = setup.PrintableSize;
            double scale = 1;
            if (setup.FitToPagesWide > 0)
                scale = Math.Min(scale, width * setup.FitToPagesWide / Enumerable.Range(1, sheet.LastColumn).Sum(c => ColumnWidthPoints(sheet.XL, c)));
            if (setup.FitToPagesTall > 0)
                scale = Math.Min(scale, height * setup.FitToPagesTall / Enumerable.Range(1, sheet.LastRow).Sum(r => sheet.XL.Row(r).Height));
            return scale;
        }

        private static Dictionary<int, PageColRow> SplitPages(Worksheet sheet)
        {
            var pages = new Dictionary<int, PageColRow>();
            if (sheet.LastRow == 0)
                return pages;

            double scale = PrintScale(sheet);
            (double width, double height) = sheet.PageSetup.PrintableSize;
            List<(int First, int Last)> rowBands = Bands(sheet.LastRow, r => sheet.XL.Row(r).Height * scale, height);
            List<(int First, int Last)> colBands = Bands(sheet.LastColumn, c => ColumnWidthPoints(sheet.XL, c) * scale, width);

            IEnumerable<PageColRow> ordered = sheet.PageSetup.Order == OrderType.OverThenDown
                ? from rows in rowBands from cols in colBands select Page(rows, cols)
                : from cols in colBands from rows in rowBands select Page(rows, cols);
            foreach (PageColRow page in ordered)
                pages.Add(pages.Count, page);
            return pages;
        }

        private static PageColRow Page((int First, int Last) rows, (int First, int Last) cols) =>
            new PageColRow { StartRow = rows.First, EndRow = rows.Last, StartCol = cols.First, EndCol = cols.Last };

        /// <summary>Cuts 1..count into runs whose sizes add up to no more than the room (at least one each).</summary>
        private static List<(int, int)> Bands(int count, Func<int, double> size, double room)
        {
            var bands = new List<(int, int)>();
            int first = 1;
            double used = 0;
            for (int i = 1; i <= count; i++)
            {
                double s = size(i);
                if (i > first && used + s > room)
                {
                    bands.Add((first, i - 1));
                    first = i;
                    used = 0;
                }
                used += s;
            }
            bands.Add((first, count));
            return bands;
        }

        public void Dispose() => book.Dispose();

        private void Load(string fileName)
        {
            var loaded = new XLWorkbook(fileName);
            book.Dispose();
            book = loaded;
            activeSheet = null;
            Worksheets.Reload();
        }
    }

    public class WorksheetsCollection : IEnumerable<Worksheet>
    {
        private readonly Workbook workbook;
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal WorksheetsCollection(Workbook workbook) => this.workbook = workbook;

        public int Count => sheets.Count;

        public Worksheet this[int index] => sheets[index];

        /// <summary>Adds a sheet named "Sheet" and the first free number.</summary>
        public Worksheet Add()
        {
            int number = sheets.Count + 1;
            while (workbook.XL.Worksheets.Contains("Sheet" + number))
                number++;
            var sheet = new Worksheet(workbook, workbook.XL.Worksheets.Add("Sheet" + number));
            sheets.Add(sheet);
            return sheet;
        }

        public int IndexOf(Worksheet sheet) => sheets.IndexOf(sheet);

        public void RemoveAt(int index)
        {
            sheets[index].XL.Delete();
            sheets.RemoveAt(index);
        }

        internal void Reload()
        {
            sheets.Clear();
            sheets.AddRange(workbook.XL.Worksheets.Select(sheet => new Worksheet(workbook, sheet)));
        }

        public IEnumerator<Worksheet> GetEnumerator() => sheets.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
