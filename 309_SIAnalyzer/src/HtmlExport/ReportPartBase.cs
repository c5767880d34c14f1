namespace SIAnalyzer.HtmlExport
{
    /// <summary>
    /// Base of the HTML report's parts, each of which fills its signatures in the report's template
    /// through static members.
    /// </summary>
    public abstract class ReportPartBase
    {
    }
}
