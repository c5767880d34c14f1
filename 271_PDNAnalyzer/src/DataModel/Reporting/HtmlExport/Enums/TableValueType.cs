/*
 * Declares table value types String, which is 0 and the default, and Numeric.
 */
namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums
{
    public enum TableValueType
    {
        String,
        Numeric
    }
}
