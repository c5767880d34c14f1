/*
 * Builds and edits the marker strings that tag sections of an HTML report template and the anchors
 * that point at them. Each ReportPart maps to a marker made of one shared prefix and a part
 * suffix. Sign and SignNetworkInNetworkDetails append a hash of a network name to those markers in
 * a template. WrapAsLinkToNetwork appends the same hash to a link target, so the anchor matches
 * the signed section. ExtractSignedPart cuts a block between two markers out of a template and
 * reports where the block began.
 */
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using System;
using System.Collections.Generic;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
namespace PDNAnalyzer.Helpers
{
    public static class ExportReportToHtmlHelper
    {
        /// <summary>
        /// Common start of every marker in signatures and of both link placeholders; all of them
        /// are found by plain substring matching, not by parsing HTML.
        /// </summary>
        private const string SignaturePrefix = "signature96t0879g09870gj0m_ReportSignature_hyperlinkid_";
        /// <summary>
        /// The id placeholder appears twice, as the UnfoldFolded argument in onclick and as the
        /// href fragment, so both get the same target; the caption placeholder becomes the link
        /// text.
        /// </summary>
        private const string LinkTemplate = "<A id=\"id\" onclick=\"UnfoldFolded('signature96t0879g09870gj0m_ReportSignature_hyperlinkid_SignatureLinkID')\" href=\"#signature96t0879g09870gj0m_ReportSignature_hyperlinkid_SignatureLinkID\">signature96t0879g09870gj0m_ReportSignature_hyperlinkid_SignatureLinkCaption</A>";
        private const string LinkTemplateId = "signature96t0879g09870gj0m_ReportSignature_hyperlinkid_SignatureLinkID";
        private const string LinkTemplateCaption = "signature96t0879g09870gj0m_ReportSignature_hyperlinkid_SignatureLinkCaption";

        /// <summary>
        /// Fixed text put on both sides of a name before hashing; networks and layers use different
        /// affixes, so the same name feeds different text to the hash.
        /// </summary>
        private const string NetworkHashAdditionalFix = "networkhashstr";
        private const string LayerHashAdditionalFix = "layerhashstr";

        /// <summary>
        /// Every indexer use in this class throws KeyNotFoundException for a ReportPart that has no
        /// entry here.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums.ReportPart, string> signatures = new System.Collections.Generic.Dictionary<PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums.ReportPart, string>
        {
            {ReportPart.Header, SignaturePrefix + "header"},
            {ReportPart.LayerStack, SignaturePrefix + "layerstack"},
            {ReportPart.ArtworkByLayer, SignaturePrefix + "artworkbylayer_head"},
            {ReportPart.ArtworkByLayer_Layer, SignaturePrefix + "artworkbylayer_layer"},
            {ReportPart.GlobalSettings, SignaturePrefix + "globalsettings"},

            {ReportPart.SystemLevelPowerNetworkResults, SignaturePrefix + "systemlevelpowernetworkresults_head"},
            {ReportPart.SystemLevelPowerNetworkResults_Diagramm, SignaturePrefix + "systemlevelpowernetworkresults_diagramm"},
            {ReportPart.SystemLevelPowerNetworkResults_Info, SignaturePrefix + "systemlevelpowernetworkresults_info"},
            {ReportPart.SystemLevelPowerNetworkResults_WorstMarginTable, SignaturePrefix + "systemlevelpowernetworkresults_worstmargintable"},

            {ReportPart.NetworkDetails, SignaturePrefix + "networkdetails_head"},
            {ReportPart.NetworkDetails_Network, SignaturePrefix + "networkdetails_network_head"},
            {ReportPart.NetworkDetails_Image, SignaturePrefix + "networkdetails_network_image"},
            {ReportPart.NetworkDetails_Info, SignaturePrefix + "networkdetails_network_info"},
            {ReportPart.NetworkDetails_WorstMargin, SignaturePrefix + "networkdetails_network_worstmargin"},
            {ReportPart.NetworkDetails_ListOfViolations, SignaturePrefix + "networkdetails_network_listofviolations"},
            {ReportPart.NetworkDetails_VoltageSourcePerformanceSummary, SignaturePrefix + "networkdetails_network_voltagesourceperformancesummary"},
            {ReportPart.NetworkDetails_VoltageSourcePinVoltageCurrentDetails, SignaturePrefix + "networkdetails_network_voltagesourcepinvoltagecurrentdetails"},
            {ReportPart.NetworkDetails_LoadPerformanceSummary, SignaturePrefix + "networkdetails_network_loadperformancesummary"},
            {ReportPart.NetworkDetails_LoadPinVoltageCurrentDetails, SignaturePrefix + "networkdetails_network_loadpinvoltagecurrentdetails"},
            {ReportPart.NetworkDetails_SeriesElementPerformanceSummary, SignaturePrefix + "networkdetails_network_serieselementperformancesummary"},
            {ReportPart.NetworkDetails_SeriesElementPinVoltageCurrentDetails, SignaturePrefix + "networkdetails_network_serieselementpinvoltagecurrentdetails"},
            {ReportPart.NetworkDetails_FailedViaSummary, SignaturePrefix + "networkdetails_network_failedviasummary"},
            {ReportPart.NetworkDetails_ExcessiveNonViaCurrentDensity, SignaturePrefix + "networkdetails_network_excessivenonviacurrentdensity"},
            {ReportPart.NetworkDetails_ComponentDefinitionSummary, SignaturePrefix + "networkdetails_network_componentdefinitionsummary"},

            {ReportPart.VoltageCurrentProbes, SignaturePrefix + "voltagecurrentprobes"},

            {ReportPart.SystemSimulationMessages, SignaturePrefix + "messages"},
        };
        /// <summary>
        /// string.Replace swaps every occurrence, and the ref parameter writes the new string back
        /// to the caller's variable.
        /// </summary>
        public static void ReplaceSignature(ref string baseStr, string signature, string replaceTo) => baseStr = baseStr.Replace(signature, replaceTo);

        /// <summary>
        /// Appends the network id to fourteen per-network markers and leaves the NetworkDetails
        /// head unsigned. Each marker survives as the prefix of its replacement, so running this
        /// twice on one string yields marker+id+id.
        /// </summary>
        public static void SignNetworkInNetworkDetails(ref string reportTemplate, INetworkDataModel network)
        {
            string networkId = GetNetworkStringId(network);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_Network, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_Image, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_Info, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_WorstMargin, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_ListOfViolations, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_VoltageSourcePerformanceSummary, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_VoltageSourcePinVoltageCurrentDetails, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_LoadPerformanceSummary, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_LoadPinVoltageCurrentDetails, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_SeriesElementPerformanceSummary, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_SeriesElementPinVoltageCurrentDetails, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_FailedViaSummary, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_ExcessiveNonViaCurrentDensity, networkId);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_ComponentDefinitionSummary, networkId);
        }

        /// <summary>
        /// The id placeholder is filled before the caption, so placeholder text inside templateStr
        /// is left as it is.
        /// </summary>
        public static string WrapAsLink(PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums.ReportPart reportPart, string templateStr) =>
            LinkTemplate.Replace(LinkTemplateId, signatures[reportPart]).Replace(LinkTemplateCaption, templateStr);

        /// <summary>
        /// The target is marker plus GetNetworkStringId, which is the text Sign leaves in a
        /// template signed for that network. For example, marker X and id abc give href #Xabc.
        /// </summary>
        public static string WrapAsLinkToNetwork(PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums.ReportPart reportPart, string templateStr, INetworkDataModel network)
        {
            string stringId = GetNetworkStringId(network);
            return LinkTemplate.Replace(LinkTemplateId, signatures[reportPart] + stringId).Replace(LinkTemplateCaption, templateStr);
        }

        public static string WrapAsLinkToLayer(PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums.ReportPart reportPart, string templateStr, ILayerDataModel layer)
        {
            string stringId = GetLayerStringId(layer);
            return LinkTemplate.Replace(LinkTemplateId, signatures[reportPart] + stringId).Replace(LinkTemplateCaption, templateStr);
        }

        /// <summary>
        /// For example, name VDD is hashed as networkhashstr_VDD_networkhashstr, and then '=' and
        /// '/' are stripped from the hash text; a null Name concatenates as empty.
        /// </summary>
        public static string GetNetworkStringId(INetworkDataModel network)
        {
            string result = NetworkHashAdditionalFix + "_" + network.Name + "_" + NetworkHashAdditionalFix;
            result = StringHelper.CalculateHash(result).Replace("=", "").Replace("/", "");
            return result;
        }

        /// <summary>
        /// Same scheme with the layer affix; only '=' is removed from the hash text.
        /// </summary>
        public static string GetLayerStringId(ILayerDataModel layer)
        {
            string layerName = layer.Name;
            string result = LayerHashAdditionalFix + "_" + layerName + "_" + LayerHashAdditionalFix;
            result = StringHelper.CalculateHash(result).Replace("=", "");
            return result;
        }
        /// <summary>
        /// Removes and returns the text from the first start marker through the last character of
        /// the first end marker. index stays -1 on failure. suppressExceptions covers only a
        /// missing start marker, which returns null; a missing end marker, or one that sits before
        /// the start, still throws.
        /// </summary>
        public static string ExtractSignedPart(ref string baseStr, string signatureStart, string signatureEnd, out int index, bool suppressExceptions = false)
        {
            index = -1;
            int startTagStart = baseStr.IndexOf(signatureStart, StringComparison.Ordinal);
            if (startTagStart == -1)
            {
                if(!suppressExceptions)
                    throw new Exception("Can not find signature [" + signatureStart + "]");
                else
                    return null;
            }

            int endTagStart = baseStr.IndexOf(signatureEnd, StringComparison.Ordinal);
            if (endTagStart == -1)
                throw new Exception("Can not find signature [" + signatureEnd + "]");
            // Moves to the end marker's last character so the cut includes it. For example, in
            // xxSTARTabcENDyy, START is at 2 and END at 10, so this gives 12 and the length is 11.
            // The result is STARTabcEND, baseStr becomes xxyy and index is 2.
            endTagStart += signatureEnd.Length - 1;
            if (endTagStart < startTagStart)
                throw new Exception("Error signature [" + signatureEnd + "] finding");

            string result = baseStr.Substring(startTagStart, endTagStart - startTagStart + 1);
            baseStr = baseStr.Remove(startTagStart, endTagStart - startTagStart + 1);
            index = startTagStart;
            return result;
        }
        /// <summary>
        /// Keeps the marker in front of the appended text, so links built from marker plus the same
        /// text still match.
        /// </summary>
        private static void Sign(ref string reportTemplate, ReportPart reportPart, string text) => ReplaceSignature(ref reportTemplate, signatures[reportPart], signatures[reportPart] + text);
    }
}
