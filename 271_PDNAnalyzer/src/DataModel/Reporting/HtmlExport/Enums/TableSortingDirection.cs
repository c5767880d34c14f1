/*
 * Declares table sort directions; Undefined is 0 and therefore the default.
 */
namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums
{
    public enum TableSortingDirection
    {
        Undefined,
        Ascending,
        Descending
    }
}
