/*
 * Edits the layer-stack section of an html report, either swapping its empty placeholder heading
 * for an image element or removing the whole foldable table row.
 */
namespace SIAnalyzer.HtmlExport
{
    public class ReportPartLayerStack : ReportPartBase
    {
        public static void InsertLayerStackImage(ref string htmlReport, string imageFolder, string imageFile)
        {
            const string reportSignatureLayerStack = "<H2 id=\"signature96t0879g09870gj0m_ReportSignature_layerstack\"></H2>";
            var source = $"<div id=\"image\"><img src=\"{imageFolder}/{imageFile}\"></img></div>";

            htmlReport = htmlReport.Replace(reportSignatureLayerStack, source);
        }

        public static void RemoveLayerStackSection(ref string htmlReport)
        {
            const string layerStackSection = @"<tr>
			<td style=""padding: 0px;"">
				<button class=""foldButton"" width=""100%""><b>Design Stackup</b></button>
				<div class=""foldablePanel"">
					<H2 id=""signature96t0879g09870gj0m_ReportSignature_layerstack""></H2>
					<br />
				</div>
			</td>
		</tr>";
            // The match is on exact text, including tabs and line breaks, so a template with
            // different whitespace is left unchanged.
            htmlReport = htmlReport.Replace(layerStackSection, "");
        }
    }
}
