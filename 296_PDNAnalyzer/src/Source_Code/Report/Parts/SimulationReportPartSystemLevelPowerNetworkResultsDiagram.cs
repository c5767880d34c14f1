/*
 * Repeats a diagram template once for each diagram in the system-level results. The template
 * between the start and end markers is read from the report. A copy is filled with each diagram's
 * image path and title, as supplied by the GetDiagramm callback, and all copies are inserted
 * together at the template's position.
 */
namespace PDNAnalyzer.Source_Code.Report.Parts
{
    using PDNAnalyzer.Source_Code.Report.ReportDataUnits;
    using PDNAnalyzer.WPF.ViewModel.ResultTables;
    using ImgDesc = ImagesHelper.ImageDescription;

    public class SimulationReportPartSystemLevelPowerNetworkResultsDiagram : SimulationReportPartBase
    {
        public const string InReportSignatureDiagramStart = "<!--signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_DiagramStart-->";
        public const string InReportSignatureDiagramEnd = "<!--signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_DiagramEnd-->";
        public const string InReportSignatureImageUrl = "signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_DiagramSelf";
        public const string InReportSignatureImageTitle = "signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_DiagramImageName";


        #region Insert
        //--------------------------------------------------------------------------------
        public static bool Insert(SimulatorManager simulator, ImagesHelper imagesHelper, ref string htmlReport) {
            // insertPoint receives the position where the joined copies go; the final false
            // argument is passed through to ExtractSignedPart unchanged.
            string templatePart = ReportUtils.ExtractSignedPart(ref htmlReport, InReportSignatureDiagramStart, InReportSignatureDiagramEnd, out int insertPoint, false);
            string accumulatedTableLines = "";

            DataUnitReportSystemLevelPowerNetworkResultsDiagram.GetDiagramm(simulator, (ImgDesc imageDescription, string diagramTitle) =>
            {
                // Strings are immutable, so filling this copy leaves templatePart intact for the
                // next diagram.
                string diagramText = templatePart;
                
                ReportUtils.ReplaceSignature(ref diagramText, InReportSignatureImageUrl, imageDescription.RelativeFilePath);
                ReportUtils.ReplaceSignature(ref diagramText, InReportSignatureImageTitle, diagramTitle);
                
                accumulatedTableLines += diagramText;
            });
            
            // A single insert after all callbacks keeps insertPoint valid; with no diagrams, an
            // empty string is inserted.
            htmlReport = htmlReport.Insert(insertPoint, accumulatedTableLines);

            return true;
        }
        #endregion
    }
}
