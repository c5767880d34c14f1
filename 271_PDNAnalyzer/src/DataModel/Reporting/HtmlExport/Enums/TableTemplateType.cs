/*
 * Declares table template types Simple, which is 0 and the default, and Sortered.
 */
namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums
{
    public enum TableTemplateType
    {
        Simple,
        Sortered
    }
}
