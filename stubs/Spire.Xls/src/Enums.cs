// Stand-in for Spire.XLS's enumerations that part 018 names (values as Spire and Excel number them).
namespace Spire.Xls
{
    public enum ExcelVersion
    {
        Version97to2003,
        Version2007,
        Version2010,
        Version2013,
        Version2016
    }

    public enum FileFormat
    {
        Version97to2003,
        Version2007,
        PDF
    }

    public enum InsertOptionsType
    {
        FormatDefault,
        FormatAsBefore,
        FormatAsAfter
    }

    public enum LineStyleType
    {
        None,
        Thin,
        Medium,
        Dashed,
        Dotted,
        Thick,
        Double,
        Hair,
        MediumDashed,
        DashDot,
        MediumDashDot,
        DashDotDot,
        MediumDashDotDot,
        MediumSlantDashDot
    }

    public enum PageOrientationType
    {
        Landscape = 0,
        Portrait = 1
    }

    /// <summary>The paper sizes as Excel numbers them (a page option's paper index is cast to it).</summary>
    public enum PaperSizeType
    {
        /// <summary>
        /// Only five paper sizes are defined here, while Spire's PaperSizeType has many more,
        /// numbered the same way.
        /// </summary>
        PaperLetter = 1,
        PaperLegal = 5,
        PaperA3 = 8,
        PaperA4 = 9,
        PaperA5 = 11
    }

    public enum OrderType
    {
        DownThenOver,
        OverThenDown
    }

    public enum HorizontalAlignType
    {
        General,
        Left,
        Center,
        Right,
        Fill,
        Justify,
        CenterAcrossSelection,
        Distributed
    }

    public enum VerticalAlignType
    {
        Top,
        Center,
        Bottom
    }

    public enum ExcelClearOptions
    {
        ClearFormat,
        ClearContent,
        ClearAll
    }

    public enum HyperLinkType
    {
        None,
        Url,
        File,
        Unc,
        Workbook
    }
}
