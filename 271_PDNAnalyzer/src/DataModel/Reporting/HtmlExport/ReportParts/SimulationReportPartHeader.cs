using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using PDNAnalyzer.Extensions;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.ReportParts
{
    /// <summary>
    ///     Report header part.
    /// </summary>
    public class SimulationReportPartHeader : SimulationReportPartBase
    {
        /// <summary>
        ///     Report header part's signature in html.
        /// </summary>
        public const string InReportSignatureTitle = @"signature96t0879g09870gj0m_ReportSignature_Header_Name";

        /// <summary>
        ///     Report header part's PDNAnalyzer version signature in html.
        /// </summary>
        public const string InReportSignaturePDNAnalyzerVersion =
            @"signature96t0879g09870gj0m_ReportSignature_Header_AnalyzerVersion";

        /// <summary>
        ///     Report header part's report time and date signature in html.
        /// </summary>
        public const string InReportSignatureReportTimeDate = @"signature96t0879g09870gj0m_ReportSignature_Header_ReportTime";
        /// <summary>
        ///     Report header part's project name signature in html.
        /// </summary>
        public const string InReportSignatureProjectName = @"signature96t0879g09870gj0m_ReportSignature_Header_ProjectName";
        /// <summary>
        ///     Report header part's used simulation engine signature in html.
        /// </summary>
        public const string InReportSignatureUsedSimulationEngine = @"signature96t0879g09870gj0m_ReportSignature_Header_UsedSimulationEngine";

        #region Replacing method

        /// <summary>
        ///     Fill a report html header part with values.
        /// </summary>
        /// <param name="analyzeReport">An analyze report with needed data.</param>
        /// <param name="exportReportSettings">A report export settings.</param>
        /// <param name="htmlReport">A report html string.</param>
        public static void Insert(IAnalyzeFullReport analyzeReport, IExportReportSettings exportReportSettings, ref string htmlReport)
        {
            // The title signature is filled with the project name, the same value as the
            // project-name signature below.
            ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, InReportSignatureTitle, analyzeReport.ProjectName);
            ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, InReportSignaturePDNAnalyzerVersion, analyzeReport.PDNAnalyzerVersion);
            // DateTime is passed to the signature as the report already stores it, so the report
            // prints whatever text it holds.
            ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, InReportSignatureReportTimeDate, analyzeReport.DateTime);
            ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, InReportSignatureProjectName, analyzeReport.ProjectName);
            // Every header signature is replaced on each call and none depends on the export
            // settings, so the template's header always shows all five values.
            ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, InReportSignatureUsedSimulationEngine, analyzeReport.SimulationEngineName);
        }

        #endregion
    }
}
