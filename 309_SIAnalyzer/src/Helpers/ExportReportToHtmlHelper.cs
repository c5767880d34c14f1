/*
 * Replaces every occurrence of a placeholder in the report string, updating the caller's string
 * through ref.
 */
namespace SIAnalyzer.Helpers
{
    public static class ExportReportToHtmlHelper
    {
        public static void ReplaceSignature(ref string baseStr, string signature, string replaceTo)
        {
            baseStr = baseStr.Replace(signature, replaceTo);
        }
    }
}
