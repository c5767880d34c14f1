/*
 * Declares the table formatting contexts None, WPF and HTML; None is 0.
 */
namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums
{
    public enum TableFormatingContext
    {
        None,
        WPF,
        HTML
    }
}
