// Stand-in for Spire.XLS's CellRange: a range of a worksheet, and through its indexers any other
// range of the same sheet (one-based rows and columns).
using System.Linq;
using ClosedXML.Excel;
using Spire.Xls.Core.Spreadsheet;

namespace Spire.Xls
{
    public class CellRange : XlsRange
    {
        internal CellRange(Worksheet sheet, IXLRange cells) : base(sheet, cells)
        {
        }

        public CellRange this[int row, int column] => Sheet.GetRange(row, column, row, column);

        public CellRange this[int row, int column, int lastRow, int lastColumn] => Sheet.GetRange(row, column, lastRow, lastColumn);

        public CellRange[] Rows => Enumerable.Range(Row, LastRow - Row + 1)
            .Select(row => Sheet.GetRange(row, Column, row, LastColumn)).ToArray();

        public void Merge() => XL.Merge();

        public void AutoFitColumns() => XL.Worksheet.Columns(Column, LastColumn).AdjustToContents();

        public void AutoFitRows() => XL.Worksheet.Rows(Row, LastRow).AdjustToContents();

        /// <summary>The width of the range's first column in characters; set on each of its columns.</summary>
        public double ColumnWidth
        {
            get => Sheet.XL.Column(Column).Width;
            set => Sheet.XL.Columns(Column, LastColumn).Width = value;
        }

        /// <summary>The height of the range's first row in points; set on each of its rows.</summary>
        public double RowHeight
        {
            get => Sheet.XL.Row(Row).Height;
            set
            {
                for (int row = Row; row <= LastRow; row++)
                    Sheet.XL.Row(row).Height = value;
            }
        }
    }
}
