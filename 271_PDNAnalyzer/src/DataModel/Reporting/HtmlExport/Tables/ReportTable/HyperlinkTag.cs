/*
 * Turns cell text into a link to a report part. When the optional target object is a network or
 * layer data model, the link points at that specific network or layer. The same target object is
 * what the tag reports through GetTargetObjects.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using PDNAnalyzer.Helpers;
using System.Collections.Generic;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable
{
    public class HyperlinkTag : ReportTag
    {
        public ReportPart ReportPart { get; set; }

        /// <summary>
        /// Optional
        /// </summary>
        public object TargetObject { get; set; }

        public HyperlinkTag(ReportPart reportPart, object targetObject = null)
        {
            ReportPart = reportPart;
            TargetObject = targetObject;
        }

        public override List<object> GetTargetObjects()
        {
            // Returns a one-element list even when TargetObject is null, so callers that gather
            // targets can receive null entries.
            return new List<object>() { TargetObject };
        }

        public override void WrapStr(ref string originalText)
        {
            if (TargetObject != null)
            {
                // A network or layer target returns early with its specific link. Any other
                // non-null target, or a null one, falls through to the plain report-part link
                // below.
                switch (TargetObject)
                {
                    case INetworkDataModel network:
                        originalText = ExportReportToHtmlHelper.WrapAsLinkToNetwork(ReportPart, originalText, network);
                        return;

                    case ILayerDataModel layer:
                        originalText = ExportReportToHtmlHelper.WrapAsLinkToLayer(ReportPart, originalText, layer);
                        return;
                }
            }

            originalText = ExportReportToHtmlHelper.WrapAsLink(ReportPart, originalText);
        }
    }
}
