// Stand-in for Spire.XLS's core interfaces that part 018 names: a sheet, a range, a style (its font, fill and
// alignment), a border and a page setup as the adapter sees them through the interfaces.
using System.Collections;
using System.Drawing;

namespace Spire.Xls.Core
{
    public interface IWorksheet
    {
        IPageSetup PageSetup { get; }
        IXLSRange[] Rows { get; }
        IXLSRange AllocatedRange { get; }
        IXLSRange[] Cells { get; }
    }

    public interface IXLSRange
    {
        IStyle Style { get; }
        bool IsBlank { get; }
        VerticalAlignType VerticalAlignment { get; set; }
        bool HasExternalFormula { get; }
        object Value2 { get; set; }
        IBorders Borders { get; }
        void Clear(ExcelClearOptions option);
    }

    public interface IStyle
    {
        Color Color { get; set; }
        bool WrapText { get; set; }
        IFont Font { get; }
        IInterior Interior { get; }
        HorizontalAlignType HorizontalAlignment { get; set; }
    }

    public interface IFont
    {
        double Size { get; set; }
        bool IsBold { get; set; }
    }

    public interface IInterior
    {
        Color Color { get; set; }
    }

    /// <summary>
    /// Borders here can only be enumerated, while Spire's IBorders can also be indexed by border
    /// line type.
    /// </summary>
    public interface IBorders : IEnumerable
    {
    }

    public interface IBorder
    {
        LineStyleType LineStyle { get; set; }
    }

    public interface IPageSetup
    {
        PageOrientationType Orientation { get; set; }
        PaperSizeType PaperSize { get; set; }
        bool CenterHorizontally { get; set; }
        bool CenterVertically { get; set; }
        double LeftMargin { get; set; }
        double TopMargin { get; set; }
        double RightMargin { get; set; }
        double BottomMargin { get; set; }
        double HeaderMarginInch { get; set; }
        double FooterMarginInch { get; set; }
        int Zoom { get; set; }
        int FitToPagesWide { get; set; }
        int FitToPagesTall { get; set; }
        bool IsFitToPage { get; set; }
        OrderType Order { get; set; }
        bool BlackAndWhite { get; set; }
        string PrintTitleRows { get; set; }
    }
}
