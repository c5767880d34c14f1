namespace PDNAnalyzer.Source_Code.Report.Parts
{
    using PDNAnalyzer.Source_Code.Report.ReportDataUnits;
    using PDNAnalyzer.Source_Code.Report;

    /// <summary>
    /// The header of the report.
    /// </summary>
    public class SimulationReportPartHeader : SimulationReportPartBase
    {
        //Template Replacement Signatures
        /// <summary>
        /// A signature of report Title in the report template part before the replacement.
        /// </summary>
        public const string InReportSignatureTitle = "signature96t0879g09870gj0m_ReportSignature_Header_Name";

        /// <summary>
        /// A signature of the version of PDNAnalyzer in the report template part before the replacement.
        /// </summary>
        public const string InReportSignaturePDNAnalyzerVersion = "signature96t0879g09870gj0m_ReportSignature_Header_AnalyzerVersion";

        /// <summary>
        /// A signature of the report generation time/date in the template part before the replacement.
        /// </summary>
        public const string InReportSignatureReportTimeDate = "signature96t0879g09870gj0m_ReportSignature_Header_ReportTime";

        /// <summary>
        /// A signature of the project name in the template part before the replacement.
        /// </summary>
        public const string InReportSignatureProjectName = "signature96t0879g09870gj0m_ReportSignature_Header_ProjectName";

        /// <summary>
        /// A signature of the project path in the template part before the replacement.
        /// </summary>
        public const string InReportSignatureProjectPath = "signature96t0879g09870gj0m_ReportSignature_Header_ProjectPath1";

        /// <summary>
        /// A signature of the project directory in the template part before the replacement.
        /// </summary>
        public const string InReportSignatureProjectDirectory = "signature96t0879g09870gj0m_ReportSignature_Header_ProjectPath2";

        /// <summary>
        /// A signature of design name appearing in the template part before the replacement.
        /// </summary>
        public const string InReportSignaturePCBDesignName = "signature96t0879g09870gj0m_ReportSignature_Header_DesignName";

        /// <summary>
        /// A signature of PDNAnalyzer configuration file path appearing in the template part before the replacement.
        /// </summary>
        public const string InReportSignaturePDNAnalyzerConfigurationPath = "signature96t0879g09870gj0m_ReportSignature_Header_AnalyzerConfigurationName1";

        /// <summary>
        /// A signature of PDNAnalyzer configuration file directory appearing in the template part before the replacement.
        /// </summary>
        public const string InReportSignaturePDNAnalyzerConfigurationDirectory = "signature96t0879g09870gj0m_ReportSignature_Header_AnalyzerConfigurationName2";

        /// <summary>
        /// Inserts the header to the HTML template.
        /// </summary>
        /// <param name="simulator">The simulator.</param>
        /// <param name="configFilePath">The PDNAConfigFile path.</param>
        /// <param name="htmlReport">The HTML report.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        public static bool Insert(SimulatorManager simulator, string configFilePath, ref string htmlReport)
        {
            ReportUtils.ReplaceSignature(
                ref htmlReport, InReportSignatureTitle, DataUnitReportHeader.GetTitle(simulator));

            ReportUtils.ReplaceSignature(
                ref htmlReport,
                InReportSignaturePDNAnalyzerVersion,
                DataUnitReportHeader.GetPDNAnalyzerVersionEx(simulator));

            ReportUtils.ReplaceSignature(
                ref htmlReport, InReportSignatureReportTimeDate, DataUnitReportHeader.GetTimeDate(simulator));

            ReportUtils.ReplaceSignature(
                ref htmlReport, InReportSignatureProjectName, DataUnitReportHeader.GetProjectName(simulator));

            ReportUtils.ReplaceSignature(
                ref htmlReport, InReportSignatureProjectPath, DataUnitReportHeader.GetProjectPath(simulator));

            ReportUtils.ReplaceSignature(
                ref htmlReport,
                InReportSignatureProjectDirectory,
                DataUnitReportHeader.GetProjectDirectory(simulator));

            ReportUtils.ReplaceSignature(
                ref htmlReport, InReportSignaturePCBDesignName, DataUnitReportHeader.GetPCBDesignName(simulator));

            // The full path is resolved against the process's current directory, so a relative
            // config path is shown as an absolute one.
            ReportUtils.ReplaceSignature(
                ref htmlReport,
                InReportSignaturePDNAnalyzerConfigurationPath,
                System.IO.Path.GetFullPath(configFilePath));

            // The directory comes from the path as given, not from the full path, so a relative
            // path shows a relative directory.
            ReportUtils.ReplaceSignature(
                ref htmlReport,
                InReportSignaturePDNAnalyzerConfigurationDirectory,
                DataUnitReportHeader.UpToTwoSlashes(System.IO.Path.GetDirectoryName(configFilePath)));
            return true;
        }
    }
}
