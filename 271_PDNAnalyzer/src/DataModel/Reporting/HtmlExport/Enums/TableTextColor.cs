/*
 * Declares eight table text colours; Black is 0 and therefore the default.
 */
namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums
{
    public enum TableTextColor
    {
        Black,
        White,
        Red,
        Yellow,
        Green,
        Aqua,
        Blue,
        Fuchsia
    }
}
