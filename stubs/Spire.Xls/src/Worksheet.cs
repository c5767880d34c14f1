// Stand-in for Spire.XLS's Worksheet: one sheet of a workbook, kept by ClosedXML, with the members
// part 018's adapter and 101's layer stack report call (one-based rows and columns, as in Spire).
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Spire.Xls.Core;

namespace Spire.Xls
{
    public class Worksheet : IWorksheet
    {
        private readonly Workbook workbook;

        internal Worksheet(Workbook workbook, IXLWorksheet sheet)
        {
            this.workbook = workbook;
            XL = sheet;
            PageSetup = new PageSetup(sheet.PageSetup);
            HyperLinks = new HyperLinksCollection();
            VPageBreaks = new PageBreaks(sheet.PageSetup.ColumnBreaks);
            HPageBreaks = new PageBreaks(sheet.PageSetup.RowBreaks);
        }

        internal IXLWorksheet XL { get; }

        public string Name
        {
            get => XL.Name;
            set => XL.Name = value;
        }

        public PageSetup PageSetup { get; }
        IPageSetup IWorksheet.PageSetup => PageSetup;

        public HyperLinksCollection HyperLinks { get; }

        public PageBreaks VPageBreaks { get; }
        public PageBreaks HPageBreaks { get; }

        /// <summary>The last row that holds a value or a format (0 on an empty sheet).</summary>
        public int LastRow => XL.LastRowUsed(XLCellsUsedOptions.All)?.RowNumber() ?? 0;

        /// <summary>The last column that holds a value or a format (0 on an empty sheet).</summary>
        public int LastColumn => XL.LastColumnUsed(XLCellsUsedOptions.All)?.ColumnNumber() ?? 0;

        /// <summary>The sheet's used block, or its first cell when it holds nothing.</summary>
        public CellRange AllocatedRange => GetRange(1, 1, Math.Max(1, LastRow), Math.Max(1, LastColumn));
        IXLSRange IWorksheet.AllocatedRange => AllocatedRange;

        /// <summary>The sheet's range, whose indexers give any block of it.</summary>
        public CellRange Range => AllocatedRange;

        /// <summary>The used block's rows, zero-based.</summary>
        public CellRange[] Rows => LastRow == 0 ? new CellRange[0] : AllocatedRange.Rows;
        IXLSRange[] IWorksheet.Rows => Rows;

        /// <summary>Each cell of the used block, row by row.</summary>
        public CellRange[] Cells => LastRow == 0
            ? new CellRange[0]
            : (from row in Enumerable.Range(1, LastRow)
               from col in Enumerable.Range(1, LastColumn)
               select GetRange(row, col, row, col)).ToArray();
        IXLSRange[] IWorksheet.Cells => Cells;

        public void Activate() => workbook.ActiveSheet = this;

        /// <summary>
        /// Inserts rows so that the first new one is <paramref name="rowIndex"/>; with
        /// <see cref="InsertOptionsType.FormatAsBefore"/> they take the format of the row above.
        /// </summary>
        public void InsertRow(int rowIndex, int rowCount, InsertOptionsType options)
        {
            if (rowIndex > 1 && options == InsertOptionsType.FormatAsBefore)
                XL.Row(rowIndex - 1).InsertRowsBelow(rowCount);
            else
                XL.Row(rowIndex).InsertRowsAbove(rowCount);
        }

        /// <summary>Copies the source block's values, formulas and formats to the block starting at the destination's first cell.</summary>
        public void Copy(CellRange sourceRange, CellRange destRange, bool copyStyle, bool updateReference, bool ignoreSize)
        {
            destRange.XL.FirstCell().CopyFrom(sourceRange.XL);
        }

        /// <summary>Writes the values row by row from the given cell on, each as a cell's value is set.</summary>
        public void InsertArray(object[,] values, int firstRow, int firstColumn)
        {
            for (int r = 0; r < values.GetLength(0); r++)
                for (int c = 0; c < values.GetLength(1); c++)
                    Core.Spreadsheet.XlsRange.SetCellValue(XL.Cell(firstRow + r, firstColumn + c), values[r, c]);
        }

        /// <summary>Sets one cell's value as typed input (see XlsRange.SetCellValue).</summary>
        public void SetValue(int row, int column, string value) => Core.Spreadsheet.XlsRange.SetCellValue(XL.Cell(row, column), value);

        public PicturesCollection Pictures => new PicturesCollection(this);

        public void SetColumnWidth(int columnIndex, double width) => XL.Column(columnIndex).Width = width;

        public void AutoFitColumn(int columnIndex) => XL.Column(columnIndex).AdjustToContents();

        /// <summary>Drawing a block as a Windows metafile needs Spire's renderer, which the stand-in does not have.</summary>
        public void ToEMFStream(Stream stream, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            throw new NotSupportedException("The Spire.XLS stand-in draws no metafiles.");
        }

        internal CellRange GetRange(int row, int column, int lastRow, int lastColumn) =>
            new CellRange(this, XL.Range(row, column, lastRow, lastColumn));
    }

    /// <summary>The sheet's pictures; a picture is placed over cells by its corners (one-based).</summary>
    public class PicturesCollection
    {
        private readonly Worksheet sheet;

        internal PicturesCollection(Worksheet sheet) => this.sheet = sheet;

        /// <summary>Puts the picture of the file with its top-left corner at the cell, at its own size.</summary>
        public ExcelPicture Add(int topRow, int leftColumn, string fileName) =>
            new ExcelPicture(sheet.XL.AddPicture(fileName).MoveTo(sheet.XL.Cell(topRow, leftColumn)), topRow, leftColumn);
    }

    /// <summary>
    /// A picture on a sheet. Setting the bottom-right corner (row, column and offsets in pixels)
    /// stretches it to end there.
    /// </summary>
    public class ExcelPicture
    {
        private readonly ClosedXML.Excel.Drawings.IXLPicture picture;
        private int topRow, leftColumn, bottomRow, rightColumn;
        private int topRowOffset, leftColumnOffset, bottomRowOffset, rightColumnOffset;

        internal ExcelPicture(ClosedXML.Excel.Drawings.IXLPicture picture, int topRow, int leftColumn)
        {
            this.picture = picture;
            this.topRow = topRow;
            this.leftColumn = leftColumn;
        }

        public int BottomRow { get => bottomRow; set { bottomRow = value; Place(); } }
        public int RightColumn { get => rightColumn; set { rightColumn = value; Place(); } }
        public int TopRowOffset { get => topRowOffset; set { topRowOffset = value; Place(); } }
        public int LeftColumnOffset { get => leftColumnOffset; set { leftColumnOffset = value; Place(); } }
        public int BottomRowOffset { get => bottomRowOffset; set { bottomRowOffset = value; Place(); } }
        public int RightColumnOffset { get => rightColumnOffset; set { rightColumnOffset = value; Place(); } }

        private void Place()
        {
            var sheet = picture.Worksheet;
            var from = sheet.Cell(topRow, leftColumn);
            if (bottomRow > 0 && rightColumn > 0)
                picture.MoveTo(from, new System.Drawing.Point(leftColumnOffset, topRowOffset),
                    sheet.Cell(bottomRow, rightColumn), new System.Drawing.Point(rightColumnOffset, bottomRowOffset));
            else
                picture.MoveTo(from, new System.Drawing.Point(leftColumnOffset, topRowOffset));
        }
    }

    public class HyperLinksCollection
    {
        public HyperLink Add(CellRange range) => new HyperLink(range);
    }

    /// <summary>A link on a cell: the cell shows its text and opens its address.</summary>
    public class HyperLink
    {
        private readonly CellRange range;
        private string address;
        private string screenTip;

        internal HyperLink(CellRange range) => this.range = range;

        public HyperLinkType Type { get; set; }

        public string TextToDisplay
        {
            get => range.Value2?.ToString();
            set => range.XL.FirstCell().Value = value;
        }

        public string Address
        {
            get => address;
            set
            {
                address = value;
                Apply();
            }
        }

        public string ScreenTip
        {
            get => screenTip;
            set
            {
                screenTip = value;
                Apply();
            }
        }

        private void Apply()
        {
            if (!string.IsNullOrEmpty(address))
                range.XL.FirstCell().SetHyperlink(new XLHyperlink(address, screenTip ?? ""));
        }
    }

    /// <summary>A sheet's manual page breaks, one direction.</summary>
    public class PageBreaks
    {
        private readonly System.Collections.Generic.List<int> breaks;

        internal PageBreaks(System.Collections.Generic.List<int> breaks) => this.breaks = breaks;

        public void Clear() => breaks.Clear();
    }
}
