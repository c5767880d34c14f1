/*
 * Fills the system-level power network results section of the HTML report. When the report
 * settings turn that section off, it removes the whole signed part. Otherwise it runs the
 * sub-parts in a fixed order: the diagram, the pass/fail table, the total power, the two
 * least-margin tables and the screenshots. Each sub-part finds its own markers in the same string
 * and edits it through ref.
 */
namespace PDNAnalyzer.Source_Code.Report.Parts
{
    using PDNA.DataModel;
    using PDNAnalyzer.Source_Code.Report.ReportDataUnits;
    using PDNAnalyzer.WPF.ViewModel.ResultTables;
    using System.Collections.Generic;

    public class SimulationReportPartSystemLevelPowerNetworkResults : SimulationReportPartBase
    {
        /// <summary>
        /// Start and end markers that bound the entire section; here they are used only to drop the
        /// section.
        /// </summary>
        public const string InReportSignatureWholePartStart = "<!--signature96t0879g09870gj0m_ReportSignature_System-Level Power Network Results Start-->";
        public const string InReportSignatureWholePartEnd = "<!--signature96t0879g09870gj0m_ReportSignature_System-Level Power Network Results End-->";


        #region Insert
        //--------------------------------------------------------------------------------
        public static bool Insert(SimulatorManager simulator, List<NetworkModel> networksToInclude, ref string htmlReport) {
            // Returns true in both branches, so callers cannot tell a skipped section from a
            // filled one by the result.
            if(!simulator.Report.ReportSettings.NeedSystemLevelResults) {
                ReportUtils.ExtractSignedPart(ref htmlReport, SimulationReportPartSystemLevelPowerNetworkResults.InReportSignatureWholePartStart, SimulationReportPartSystemLevelPowerNetworkResults.InReportSignatureWholePartEnd);
                return true;
            }

            
            // Every sub-part takes htmlReport by ref, so each one sees the edits made by the one
            // before it.
            SimulationReportPartSystemLevelPowerNetworkResultsDiagram.Insert(simulator, simulator.Report.ImagesHelper, ref htmlReport);
            SimulationReportPartSystemLevelPowerNetworkResultsPassFail.Insert(simulator, networksToInclude, ref htmlReport);
            SimulationReportPartSystemLevelPowerNetworkResultsTotalPowerConsumption.Insert(simulator, ref htmlReport);

            ResultTableSystemLevelWorstMargins worstMarginsTableTable = new ResultTableSystemLevelWorstMargins(simulator, "SystemLevelPowerNetworkResultsWorstMarginsTableID");
            // The table of absolute margins is titled "Least Margins"; the ID marker and the
            // table-place comment tell ResultTableToHTML where it goes in the report.
            ResultTableToHTML.InsertIntoReport(worstMarginsTableTable, ref htmlReport, "Least Margins", "signature96t0879g09870gj0m_ReportSignature_WorstMargins_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_WorstMargins_TablePlace:-->", ResultTableToHTML.TemplateType.Sortered);

            ResultTableSystemLevelWorstPercentsMargins worstMarginsInPercentsTable = new ResultTableSystemLevelWorstPercentsMargins(simulator, "SystemLevelPowerNetworkResultsWorstMarginsInPercentsTableID");
            // The percentage table passes null as its title and uses its own ID and place markers.
            ResultTableToHTML.InsertIntoReport(worstMarginsInPercentsTable, ref htmlReport, null, "signature96t0879g09870gj0m_ReportSignature_WorstMarginsInPercents_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_WorstMarginsInPercents_TablePlace:-->", ResultTableToHTML.TemplateType.Sortered);

            // Screenshots come last and number their figures from the same ImagesHelper that the
            // diagram part received.
            SimulationReportPartSystemLevelPowerNetworkResultsScreenshots.Insert(simulator, simulator.Report.ImagesHelper, ref htmlReport);

            return true;
        }
        #endregion
    }
}
