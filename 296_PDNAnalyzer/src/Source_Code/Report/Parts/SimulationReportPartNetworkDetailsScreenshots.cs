namespace PDNAnalyzer.Source_Code.Report.Parts
{
    using PDNAnalyzer.Source_Code.Report;

    using PDNA.DataModel;

    /// <summary>
    /// A report part class for screen-shots part of the network details section.
    /// </summary>
    public class SimulationReportPartNetworkDetailsScreenshots : SimulationReportPartBase
    {
        /// <summary>
        /// In-report signature of the screen-shot-template before replacement.
        /// </summary>
        public const string InReportSignatureImageStart = "<!--signature96t0879g09870gj0m_ReportSignature_SimulationReportPartNetworkDetails_ScreenshotStart-->";

        /// <summary>
        /// End signature of the screen-shot-template before replacement.
        /// </summary>
        public const string InReportSignatureImageEnd = "<!--signature96t0879g09870gj0m_ReportSignature_SimulationReportPartNetworkDetails_ScreenshotEnd-->";
        
        /// <summary>
        /// The signature of the additional info field in the screenshot item.
        /// </summary>
        public const string InReportSignatureImageAdditionalInfo = "signature96t0879g09870gj0m_ReportSignature_SimulationReportPartNetworkDetails_ScreenshotAdditionalInfo";

        /// <summary>
        /// The signature of the description field in the screenshot item.
        /// </summary>
        public const string InReportSignatureImageDescription = "signature96t0879g09870gj0m_ReportSignature_SimulationReportPartNetworkDetails_ScreenshotDescription";

        /// <summary>
        /// The signature of the URL field in the screenshot item.
        /// </summary>
        public const string InReportSignatureImageUrl = "signature96t0879g09870gj0m_ReportSignature_SimulationReportPartNetworkDetails_ScreenshotSelf";

        /// <summary>
        /// The signature of the title of the image field in the screenshot item.
        /// </summary>
        public const string InReportSignatureImageTitle = "signature96t0879g09870gj0m_ReportSignature_SimulationReportPartNetworkDetails_ScreenshotName";

        /// <summary>
        /// Inserts the screenshots of a certain network.
        /// </summary>
        /// <param name="simulator">The simulator controller.</param>
        /// <param name="network">The network.</param>
        /// <param name="imagesHelper">The image helper.</param>
        /// <param name="htmlReport">The report.</param>
        /// <returns>A boolean flag indicating success.</returns>
        public static bool Insert(
            SimulatorManager simulator,
            NetworkModel network,
            ImagesHelper imagesHelper,
            ref string htmlReport)
        {
            int index;
            // Cuts the screenshot template out of the network section and keeps its position for
            // inserting the filled items.
            string template = ReportUtils.ExtractSignedPart(ref htmlReport, InReportSignatureImageStart, InReportSignatureImageEnd, out index, false);
            string result = "";

            // Only images tied to this network and managed as probe results or screenshots are
            // listed; other stored images for the network are skipped.
            foreach (var imageDescription in simulator.Report.ImagesHelper.FilterStoredImagesByAssotiatedObject(
                network, new[] { ImagesHelper.ManagingType.ManagedAsProbeResult, ImagesHelper.ManagingType.ManagedAsScreenshot }))
            {
                string curResult = template;
                ReportUtils.ReplaceSignature(ref curResult, InReportSignatureImageUrl, imageDescription.RelativeFilePath);
                ReportUtils.ReplaceSignature(ref curResult, InReportSignatureImageTitle, imageDescription.Caption);
                // The figure number comes from a counter shared through the images helper, so
                // numbering runs continuously across all networks and does not restart; for
                // example, three images in the first network and two in the second are numbered 1
                // to 5.
                ReportUtils.ReplaceSignature(ref curResult, InReportSignatureImageDescription, "<b>Figure <" + imagesHelper.IncreaseAndGetEndToEndAuxiliaryCounter().ToString() + ">: </b>" + imageDescription.Caption);
                // A missing additional-info object gives an empty string, so the placeholder is
                // still removed from the output.
                var strAddInfo = imageDescription.AdditionalInfoObject == null ? "" : imageDescription.AdditionalInfoObject.ToHTMLString();
                ReportUtils.ReplaceSignature(ref curResult, InReportSignatureImageAdditionalInfo, strAddInfo);

                result += curResult;
            }

            // With no matching images, an empty string is inserted and the screenshot area is left
            // empty.
            htmlReport = htmlReport.Insert(index, result);
            return true;
        }
    }
}
