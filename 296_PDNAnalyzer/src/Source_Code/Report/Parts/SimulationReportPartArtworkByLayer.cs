namespace PDNAnalyzer.Source_Code.Report.Parts
{
    using PDNAnalyzer.Source_Code.Report;
    using PDNA.DataModel;

    /// <summary>
    /// A report part class for the artworks by layers.
    /// </summary>
    public class SimulationReportPartArtworkByLayer : SimulationReportPartBase
    {
        //Template Signatures
        /// <summary>
        /// In-report signature of the whole template before replacing.
        /// </summary>
        public const string InReportSignatureWholePartStart = "<!--signature96t0879g09870gj0m_ReportSignature_Artwork by Layer Start-->";

        /// <summary>
        /// End signature of the whole template before replacing.
        /// </summary>
        public const string InReportSignatureWholePartEnd = "<!--signature96t0879g09870gj0m_ReportSignature_Artwork by Layer End-->";

        /// <summary>
        /// In-report signature of the line of layer information table before replacing.
        /// </summary>
        public const string InReportSignatureTableStart = "<!--signature96t0879g09870gj0m_ReportSignature_ArtworkByLayerStackLineStart-->";

        /// <summary>
        /// End signature of the line of layer information table before replacing.
        /// </summary>
        public const string InReportSignatureTableEnd = "<!--signature96t0879g09870gj0m_ReportSignature_ArtworkByLayerStackLineEnd-->";

        //Template Replacement Signatures
        /// <summary>
        /// The signature of the layer name.
        /// </summary>
        public const string InReportSignatureLayerName = "signature96t0879g09870gj0m_ReportSignature_ArtworkByLayer_LayerName";

        /// <summary>
        /// The signature of the image file path.
        /// </summary>
        public const string InReportSignatureImageFileName = "signature96t0879g09870gj0m_ReportSignature_ArtworkByLayer_ImageFileName";

        /// <summary>
        /// The signature of the image name.
        /// </summary>
        public const string InReportSignatureImageName = "signature96t0879g09870gj0m_ReportSignature_ArtworkByLayer_ImageName";

        /// <summary>
        /// Inserts the artwork by layer block to an HTML report.
        /// </summary>
        /// <param name="simulator">The simulator.</param>
        /// <param name="htmlReport">The HTML report.</param>
        /// <returns>A boolean flag indicating success.</returns>
        public static bool Insert(SimulatorManager simulator, ref string htmlReport)
        {
            // When artwork is not requested, the whole part, not just the line template, is
            // removed from the report.
            if (!simulator.Report.ReportSettings.NeedArtworkImagery)
            {
                ReportUtils.ExtractSignedPart(ref htmlReport, InReportSignatureWholePartStart, InReportSignatureWholePartEnd);
                return true;
            }

            int index;
            string template = ReportUtils.ExtractSignedPart(ref htmlReport, InReportSignatureTableStart, InReportSignatureTableEnd, out index, false);
            string result = "";
            foreach (LayerObject layer in simulator.Layers)
            {
                // Synthetic layers and layers not presented in results get no line.
                if (!layer.IsSynthetic && layer.PresentedInResults)
                {
                    string layerName = layer.DisplayedName;    
                    string curResult = template;

                    HyperlinksHelper.SignLayerInArtwork(ref curResult, layer);

                    ReportUtils.ReplaceSignature(ref curResult, InReportSignatureLayerName, layerName);

                    // A layer whose screenshot comes back null is dropped entirely, so the table
                    // has no line for it.
                    System.Drawing.Bitmap bmp = simulator.Report.ImagesHelper.ScreenshotsHelper.MakeLayerArtworkScreenshot(layer);

                    if (bmp != null)
                    {
                        // The bitmap is handed to the images helper, and the local copy is
                        // disposed right after.
                        var imageDescription = simulator.Report.ImagesHelper.AddImage(
                            bmp, "", layer, ImagesHelper.ManagingType.NoManaged);
                        bmp.Dispose();

                        ReportUtils.ReplaceSignature(ref curResult, InReportSignatureImageFileName, imageDescription.RelativeFilePath);
                        ReportUtils.ReplaceSignature(ref curResult, InReportSignatureImageName, layerName);

                        result += curResult;
                    }
                }
            }
            htmlReport = htmlReport.Insert(index, result);
            return true;
        }
    }
}
