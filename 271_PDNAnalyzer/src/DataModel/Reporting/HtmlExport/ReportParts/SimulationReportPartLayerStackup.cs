using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Extensions;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.ReportParts
{
    /// <summary>
    ///     Report layer stackup part.
    /// </summary>
    public class SimulationReportPartLayerStackup : SimulationReportPartBase
    {
        /// <summary>
        ///     Report layer stackup part's signature in html.
        /// </summary>
        public const string InReportSignatureLayerStackupPartStart =
            "<!--" + SignaturePrefix + "Design Stackup Start-->";

        /// <summary>
        ///     Report layer stackup part's signature in html.
        /// </summary>
        public const string InReportSignatureLayerStackupPartEnd =
            "<!--" + SignaturePrefix + "Design Stackup End-->";

        // Signatures' identifiers to replace in the HTML template.
        private const string DesignStackupTableIDPart = SignaturePrefix + "DesignStackup_TableID";
        /// <summary>
        /// This placeholder is an HTML comment, so a browser shows nothing if the table is never
        /// inserted there.
        /// </summary>
        private const string DesignStackupTablePlace = "<!--" + SignaturePrefix + "DesignStackup_TablePlace:-->";

        #region Replacing method

        /// <summary>
        /// Fill a report html layer stackup part with values.
        /// </summary>
        /// <param name="analyzeReport">An analyze report with needed data.</param>
        /// <param name="exportReportSettings">A report export settings.</param>
        /// <param name="htmlReport">A report html string.</param>
        public static void Insert(IAnalyzeFullReport analyzeReport, IExportReportSettings exportReportSettings, ref string htmlReport)
        {
            // When the stackup is left out, everything between the start and end comments is cut
            // from the template, so the section heading goes too and no empty table is left
            // behind.
            if (!exportReportSettings.IncludeLayerStackup)
            {
                // Extract part between signature's start and end
                int startIndex;
                ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport, InReportSignatureLayerStackupPartStart,
                    InReportSignatureLayerStackupPartEnd, out startIndex);
            }
            else
            {
                // The table id string is passed here as a literal, while the template is matched
                // through DesignStackupTableIDPart, and both must stay in step with the template.
                ResultTableToHtmlHelper.InsertIntoReport(new ReportTableLayerStack(analyzeReport, "LayerStackupTableID"), ref htmlReport, null,
                    DesignStackupTableIDPart, DesignStackupTablePlace, TableTemplateType.Simple);
            }
        }

        #endregion // Replacing method
    }
}
