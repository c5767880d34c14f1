// Stand-in for Spire.XLS's range (Spire.Xls.Core.Spreadsheet.XlsRange): a block of a worksheet's
// cells, kept by ClosedXML. Rows and columns are one-based, as in Spire.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using ClosedXML.Excel;

namespace Spire.Xls.Core.Spreadsheet
{
    public class XlsRange : IXLSRange
    {
        internal readonly Worksheet Sheet;
        internal readonly IXLRange XL;

        internal XlsRange(Worksheet sheet, IXLRange cells)
        {
            Sheet = sheet;
            XL = cells;
        }

        public int Row => XL.RangeAddress.FirstAddress.RowNumber;
        public int Column => XL.RangeAddress.FirstAddress.ColumnNumber;
        public int LastRow => XL.RangeAddress.LastAddress.RowNumber;
        public int LastColumn => XL.RangeAddress.LastAddress.ColumnNumber;

        public bool IsBlank => XL.IsEmpty();

        public bool HasFormula => XL.FirstCell().HasFormula;

        /// <summary>A formula that reads another workbook names it in brackets.</summary>
        public bool HasExternalFormula => HasFormula && XL.FirstCell().FormulaA1.Contains("[");

        public bool HasError
        {
            get
            {
                try
                {
                    return XL.FirstCell().Value.IsError;
                }
                catch (Exception)
                {
                    return true;
                }
            }
        }

        /// <summary>The first cell's value: null when blank, else a string, double, bool or date.</summary>
        public object Value2
        {
            get => ToObject(XL.FirstCell().Value);
            set
            {
                foreach (IXLCell cell in XL.Cells(false))
                {
                    SetCellValue(cell, value);
                }
            }
        }

        /// <summary>The value a formula last gave.</summary>
        public object FormulaValue => ToObject(XL.FirstCell().CachedValue);

        public string RangeAddressLocal => XL.RangeAddress.FirstAddress.Equals(XL.RangeAddress.LastAddress)
            ? XL.RangeAddress.FirstAddress.ToStringRelative()
            : XL.RangeAddress.ToStringRelative();

        public IStyle Style => new CellStyle(XL);

        public VerticalAlignType VerticalAlignment
        {
            get => (VerticalAlignType)Enum.Parse(typeof(VerticalAlignType), XL.Style.Alignment.Vertical.ToString());
            set => XL.Style.Alignment.Vertical = (XLAlignmentVerticalValues)Enum.Parse(typeof(XLAlignmentVerticalValues), value.ToString());
        }

        public IBorders Borders => new XlsBorders(XL);

        public void Clear(ExcelClearOptions option)
        {
            switch (option)
            {
                case ExcelClearOptions.ClearContent:
                    XL.Clear(XLClearOptions.Contents);
                    break;
                case ExcelClearOptions.ClearFormat:
                    XL.Clear(XLClearOptions.AllFormats);
                    break;
                default:
                    XL.Clear();
                    break;
            }
        }

        public void BorderAround() => BorderAround(LineStyleType.Thin);

        public void BorderAround(LineStyleType lineStyle) => XL.Style.Border.OutsideBorder = XlsBorder.ToClosedXml(lineStyle);

        public void BorderInside(LineStyleType lineStyle) => XL.Style.Border.InsideBorder = XlsBorder.ToClosedXml(lineStyle);

        internal static object ToObject(XLCellValue value)
        {
            if (value.IsBlank) return null;
            if (value.IsText) return value.GetText();
            if (value.IsNumber) return value.GetNumber();
            if (value.IsBoolean) return value.GetBoolean();
            if (value.IsDateTime) return value.GetDateTime();
            if (value.IsTimeSpan) return value.GetTimeSpan();
            return value.ToString();
        }

        /// <summary>
        /// Text is read as a spreadsheet reads typed input: a leading apostrophe keeps the rest as
        /// text, a leading "=" makes a formula, a number in the current culture becomes a number.
        /// </summary>
        internal static void SetCellValue(IXLCell cell, object value)
        {
            switch (value)
            {
                case null:
                    cell.Value = Blank.Value;
                    break;
                case string s when s.StartsWith("'"):
                    cell.Value = s.Substring(1);
                    cell.Style.IncludeQuotePrefix = true;
                    break;
                case string s when s.Length > 1 && s.StartsWith("="):
                    cell.FormulaA1 = s.Substring(1);
                    break;
                case string s:
                    if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out double number))
                        cell.Value = number;
                    else
                        cell.Value = s;
                    break;
                case bool b:
                    cell.Value = b;
                    break;
                case DateTime d:
                    cell.Value = d;
                    break;
                case IConvertible c when value.GetType().IsPrimitive || value is decimal:
                    cell.Value = c.ToDouble(CultureInfo.InvariantCulture);
                    break;
                default:
                    cell.Value = value.ToString();
                    break;
            }
        }

        private sealed class CellStyle : IStyle
        {
            private readonly IXLRange cells;

            public CellStyle(IXLRange cells) => this.cells = cells;

            public Color Color
            {
                get => cells.Style.Fill.BackgroundColor.Color;
                set => cells.Style.Fill.BackgroundColor = XLColor.FromColor(value);
            }

            public bool WrapText
            {
                get => cells.Style.Alignment.WrapText;
                set => cells.Style.Alignment.WrapText = value;
            }

            public IFont Font => new CellFont(cells);

            public IInterior Interior => new CellInterior(cells);

            public HorizontalAlignType HorizontalAlignment
            {
                get => (HorizontalAlignType)Enum.Parse(typeof(HorizontalAlignType), cells.Style.Alignment.Horizontal.ToString());
                set => cells.Style.Alignment.Horizontal = (XLAlignmentHorizontalValues)Enum.Parse(typeof(XLAlignmentHorizontalValues), value.ToString());
            }
        }

        private sealed class CellFont : IFont
        {
            private readonly IXLRange cells;

            public CellFont(IXLRange cells) => this.cells = cells;

            public double Size
            {
                get => cells.Style.Font.FontSize;
                set => cells.Style.Font.FontSize = value;
            }

            public bool IsBold
            {
                get => cells.Style.Font.Bold;
                set => cells.Style.Font.Bold = value;
            }
        }

        private sealed class CellInterior : IInterior
        {
            private readonly IXLRange cells;

            public CellInterior(IXLRange cells) => this.cells = cells;

            public Color Color
            {
                get => cells.Style.Fill.BackgroundColor.Color;
                set => cells.Style.Fill.BackgroundColor = XLColor.FromColor(value);
            }
        }

        private sealed class XlsBorders : IBorders
        {
            private readonly IXLRange cells;

            public XlsBorders(IXLRange cells) => this.cells = cells;

            public IEnumerator GetEnumerator()
            {
                foreach (XlsBorder.Edge edge in Enum.GetValues(typeof(XlsBorder.Edge)))
                    yield return new XlsBorder(cells, edge);
            }
        }
    }

    /// <summary>One edge of a range's border.</summary>
    internal sealed class XlsBorder : IBorder
    {
        internal enum Edge { Left, Top, Right, Bottom }

        private readonly IXLRange cells;
        private readonly Edge edge;

        public XlsBorder(IXLRange cells, Edge edge)
        {
            this.cells = cells;
            this.edge = edge;
        }

        public LineStyleType LineStyle
        {
            get
            {
                IXLBorder border = cells.FirstCell().Style.Border;
                switch (edge)
                {
                    case Edge.Left: return FromClosedXml(border.LeftBorder);
                    case Edge.Top: return FromClosedXml(border.TopBorder);
                    case Edge.Right: return FromClosedXml(border.RightBorder);
                    default: return FromClosedXml(border.BottomBorder);
                }
            }
            set
            {
                IXLBorder border = cells.Style.Border;
                switch (edge)
                {
                    case Edge.Left: border.LeftBorder = ToClosedXml(value); break;
                    case Edge.Top: border.TopBorder = ToClosedXml(value); break;
                    case Edge.Right: border.RightBorder = ToClosedXml(value); break;
                    default: border.BottomBorder = ToClosedXml(value); break;
                }
            }
        }

        // The names are Excel's; Spire's medium slanted dash-dot is Excel's slantDashDot.
        internal static XLBorderStyleValues ToClosedXml(LineStyleType style) =>
            style == LineStyleType.MediumSlantDashDot
                ? XLBorderStyleValues.SlantDashDot
                : (XLBorderStyleValues)Enum.Parse(typeof(XLBorderStyleValues), style.ToString());

        internal static LineStyleType FromClosedXml(XLBorderStyleValues style) =>
            style == XLBorderStyleValues.SlantDashDot
                ? LineStyleType.MediumSlantDashDot
                : (LineStyleType)Enum.Parse(typeof(LineStyleType), style.ToString());
    }
}
