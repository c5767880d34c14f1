/*
 * Fills the header placeholders of an html report template with values from the analysis report.
 * The title and project name slots both receive ProjectName, and the time slot receives DateTime.
 * The result slot receives the Result text in bold, styled by ReportPartDetail.
 */
using SIAnalyzer.Contracts.DataModel.Reporting;
using SIAnalyzer.Helpers;

namespace SIAnalyzer.HtmlExport
{
    public class ReportPartHeader : ReportPartBase
    {
        public const string InReportSignatureTitle = "signature96t0879g09870gj0m_ReportSignature_Header_Name";
        public const string InReportSignatureReportTimeDate = "signature96t0879g09870gj0m_ReportSignature_Header_ReportTime";
        public const string InReportSignatureProjectName = "signature96t0879g09870gj0m_ReportSignature_Header_ProjectName";
        public const string InReportSignatureResult = "signature96t0879g09870gj0m_ReportSignature_Header_Result";

        public static void Insert(IReport analyzeReport, ref string htmlReport)
        {
            ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, InReportSignatureTitle, analyzeReport.ProjectName);
            ExportReportToHtmlHelper
                .ReplaceSignature(ref htmlReport, InReportSignatureReportTimeDate, analyzeReport.DateTime);
            ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, InReportSignatureProjectName,
                analyzeReport.ProjectName);

            // Any result text that contains FAILED in uppercase gets the failure style; the match
            // is case-sensitive, so failed in lowercase does not.
            var isFailed = analyzeReport.Result.Contains("FAILED");
            ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, InReportSignatureResult,
                $"<b {ReportPartDetail.GetResultColorStyle(isFailed)}>{analyzeReport.Result}</b>");
        }
    }
}
