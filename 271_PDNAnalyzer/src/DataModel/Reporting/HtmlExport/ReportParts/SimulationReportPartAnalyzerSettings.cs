using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Extensions;
using Melnotro.sdkReplacement;
using PDNAnalyzer.Contracts;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.ReportParts
{
    /// <summary>
    ///     Report analyzer settings and Pdn data part.
    /// </summary>
    public class SimulationReportPartAnalyzerSettings : SimulationReportPartBase
    {
        /// <summary>
        ///     Report analyzer settings part's signature in html.
        /// </summary>
        public const string InReportSignatureAnalyzerSettingsPartStart =
            "<!--" + SignaturePrefix + "Power Analyzer by Keysight Global Settings Start-->";

        /// <summary>
        ///     Report analyzer settings part's signature in html.
        /// </summary>
        public const string InReportSignatureAnalyzerSettingsPartEnd =
            "<!--" + SignaturePrefix + "Power Analyzer by Keysight Global Settings End-->";

        #region Replacing method

        /// <summary>
        /// Fill a report html analyzer settings part with values.
        /// </summary>
        /// <param name="analyzeReport">An analyze report with needed data.</param>
        /// <param name="exportReportSettings">A report export settings.</param>
        /// <param name="htmlReport">A report html string.</param>
        public static void Insert(IAnalyzeFullReport analyzeReport, IExportReportSettings exportReportSettings, ref string htmlReport)
        {
            // When global settings are left out, the whole signed section is removed. Otherwise
            // the table goes in at the GlobalSettings placeholder, whose signature strings are
            // built inline and must match the template exactly.
            if (!exportReportSettings.IncludeAnalyzerGlobalSettings)
            {
                // Extract part between signature's start and end
                int startIndex;
                ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport, InReportSignatureAnalyzerSettingsPartStart,
                    InReportSignatureAnalyzerSettingsPartEnd, out startIndex);
            }
            else
            {
                ResultTableToHtmlHelper.InsertIntoReport(new ReportTableGlobalSettings(analyzeReport, "GlobalSettingsTableID"), ref htmlReport, null,
                    SignaturePrefix + "GlobalSettings_TableID", "<!--" + SignaturePrefix + "GlobalSettings_TablePlace:-->", TableTemplateType.Simple);
            }
        }

        #endregion
    }
}
