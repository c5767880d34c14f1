
/*
 * Feeds variant parameters into a string list as "Name: Value" lines, skipping names listed in the
 * PDF settings' ComponentParametersExclusions.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal class VariantParameterCallback : WS_Interfaces.IWSM_VariantParameterCallback
    {
        private PublishPDFSettings fPDFSettings;
        private DXP.TStringList fParams;

        public VariantParameterCallback(PublishPDFSettings aPDFSettings, DXP.TStringList aParams)
        {
            fPDFSettings = aPDFSettings;
            fParams = aParams;
        }
        public void Invoke(string argParameterName, string argVariantValue)
        {
            // Each line break or form feed becomes one space, with CRLF counted as a single break,
            // so "a\r\nb" becomes "a b" and each entry stays on one line; the exclusion test uses
            // the cleaned name.
            string ReplaceInvalidChars(string s)
            {
                return System.Text.RegularExpressions.Regex.Replace(s, "\r\n|[\r\n\f\u0085\u2028\u2029]", " "); // as .NET's ReplaceLineEndings(" ")
            }
            string vName = ReplaceInvalidChars(argParameterName);
            string vValue = ReplaceInvalidChars(argVariantValue);
            if (fPDFSettings.ComponentParametersExclusions.IndexOf(vName) < 0)
            {
                fParams.Add(vName + ": " + vValue);
            }
        }
    }
}
