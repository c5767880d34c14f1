/*
 * Adds one figure block for each stored probe-result or screenshot image to the system-level
 * results. The block template between the start and end markers is filled for each image with its
 * path, its caption, a numbered figure description and optional extra HTML. The filled blocks are
 * then inserted together where the template was.
 */
namespace PDNAnalyzer.Source_Code.Report.Parts
{
    using PDNAnalyzer.Source_Code.Report.ReportDataUnits;
    using ImgDesc = ImagesHelper.ImageDescription;

    public class SimulationReportPartSystemLevelPowerNetworkResultsScreenshots : SimulationReportPartBase
    {
        public const string InReportSignatureImageStart = "<!--signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_ScreenshotStart-->";
        public const string InReportSignatureImageEnd = "<!--signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_ScreenshotEnd-->";
        /// <summary>
        /// Placeholder for the HTML of the image's AdditionalInfoObject, or an empty string when
        /// there is none.
        /// </summary>
        public const string InReportSignatureImageAdditionalInfo = "signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_ScreenshotAdditionalInfo";
        public const string InReportSignatureImageDescription = "signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_ScreenshotDescription";
        public const string InReportSignatureImageUrl = "signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_ScreenshotSelf";
        public const string InReportSignatureImageTitle = "signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_ScreenshotName";


        #region Insert
        //--------------------------------------------------------------------------------
        public static bool Insert(SimulatorManager simulator, ImagesHelper imagesHelper, ref string htmlReport) {
            string templatePart = ReportUtils.ExtractSignedPart(ref htmlReport, InReportSignatureImageStart, InReportSignatureImageEnd, out int insertPoint, false);
            string accumulatedTableLines = "";
            
            // The image list comes from simulator.Report.ImagesHelper, while figure numbers come
            // from the imagesHelper argument; the system-level Insert passes that same object.
            foreach(ImgDesc imageDescription in simulator.Report.ImagesHelper.FilterStoredImagesByAssotiatedObject(simulator, new ImagesHelper.ManagingType[] { ImagesHelper.ManagingType.ManagedAsProbeResult, ImagesHelper.ManagingType.ManagedAsScreenshot })) {
                string imageText = templatePart;

                ReportUtils.ReplaceSignature(ref imageText, InReportSignatureImageUrl, imageDescription.RelativeFilePath);
                ReportUtils.ReplaceSignature(ref imageText, InReportSignatureImageTitle, imageDescription.Caption);
                // The counter lives on imagesHelper, so numbering continues from figures counted
                // earlier through the same helper; if it returns 3, the text reads "Figure <3>: "
                // followed by the caption in the HTML.
                ReportUtils.ReplaceSignature(ref imageText, InReportSignatureImageDescription, "<b>Figure <" + imagesHelper.IncreaseAndGetEndToEndAuxiliaryCounter().ToString() + ">: </b>" + imageDescription.Caption);
                // An image without additional info gets an empty string, so its placeholder is
                // still replaced.
                string textAdditionalInfo = imageDescription.AdditionalInfoObject == null ? "" : imageDescription.AdditionalInfoObject.ToHTMLString();
                ReportUtils.ReplaceSignature(ref imageText, InReportSignatureImageAdditionalInfo, textAdditionalInfo);

                accumulatedTableLines += imageText;
            }

            // A single insert after the loop keeps insertPoint valid; with no matching images, an
            // empty string is inserted.
            htmlReport = htmlReport.Insert(insertPoint, accumulatedTableLines);

            return true;
        }
        #endregion
    }
}
