/*
 * Declares two special table keys: Celsius, which is 0, and Micro, which is 1.
 */
namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums
{
    public enum TableSpecialKeys
    {
        Celsius,
        Micro
    }
}
