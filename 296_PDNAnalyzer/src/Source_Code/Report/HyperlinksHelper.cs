/*
 * Builds the HTML anchors and links that join the report's table of contents to its sections. Each
 * ReportPart maps to a marker string in signatures. Sign rewrites a marker in the report template
 * into that marker followed by a layer or network ID. The WrapAsLink methods emit an anchor whose
 * target is built by the same concatenation, so a link and its section match when both use the
 * same part and the same ReportUtils ID helper. The Sign methods edit the template text in place
 * through ref, so they work on the template string while the report is being assembled.
 */
using PDNA.DataModel;
using System;
using System.Collections.Generic;

namespace PDNAnalyzer.Source_Code.Report
{
    public static class HyperlinksHelper
    {
        /// <summary>
        /// Common start of every section marker: each entry in signatures is this prefix plus a
        /// lowercase section key, for example this prefix followed by "layerstack" for LayerStack.
        /// </summary>
        private const string SignaturePrefix = "signature96t0879g09870gj0m_ReportSignature_hyperlinkid_";
        private const string LinkTemplateStart = "signature96t0879g09870gj0m_ReportSignature_hyperlinkid_linktemplatestart";
        private const string LinkTemplateEnd = "signature96t0879g09870gj0m_ReportSignature_hyperlinkid_linktemplateend";
        /// <summary>
        /// Placeholders inside linkTemplate. The ID placeholder occurs twice (in the onclick
        /// argument and in the href fragment) and the caption placeholder once; string.Replace
        /// swaps every occurrence.
        /// </summary>
        private const string LinkTemplateID = "signature96t0879g09870gj0m_ReportSignature_hyperlinkid_SignatureLinkID";
        private const string LinkTemplateCaption = "signature96t0879g09870gj0m_ReportSignature_hyperlinkid_SignatureLinkCaption";

        /// <summary>
        /// Sections of the report that can be signed or linked to. Members indented under a section
        /// are its subsections; the indentation is only layout and has no effect on the enum
        /// values.
        /// </summary>
        public enum ReportPart
        {
            Header,

            LayerStack,

            ArtworkByLayer,
                ArtworkByLayer_Layer,

            GlobalSettings,

            SystemLevelPowerNetworkResults,
                SystemLevelPowerNetworkResults_Diagramm,
                SystemLevelPowerNetworkResults_Info,
                SystemLevelPowerNetworkResults_WorstMarginTable,

            NetworkDetails,
                NetworkDetails_Network,
                NetworkDetails_Image,
                NetworkDetails_Info,
                NetworkDetails_WorstMargin,
                NetworkDetails_ListOfViolations,
                NetworkDetails_VoltageSourcePerformanceSummary,
                NetworkDetails_VoltageSourcePinVoltageCurrentDetails,
                NetworkDetails_LoadPerformanceSummary,
                NetworkDetails_LoadPinVoltageCurrentDetails,
                NetworkDetails_SeriesElementPerformanceSummary,
                NetworkDetails_SeriesElementPinVoltageCurrentDetails,
                NetworkDetails_FailedViaSummary,
                NetworkDetails_ExcessiveNonViaCurrentDensity,
                NetworkDetails_ComponentDefinitionSummary,

            VoltageCurrentProbes,
            SystemSimulationMessages,
            JustLink,


        }

        /// <summary>
        /// Marker text per section. The indexer throws KeyNotFoundException for a part with no
        /// entry, so every part passed to Sign or to a WrapAsLink method needs an entry here.
        /// </summary>
        private static Dictionary<ReportPart, string> signatures = new Dictionary<ReportPart, string>()
        {
            { ReportPart.Header, SignaturePrefix + "header"     },
            { ReportPart.LayerStack, SignaturePrefix + "layerstack"     },
            { ReportPart.ArtworkByLayer, SignaturePrefix + "artworkbylayer_head"     },
            { ReportPart.ArtworkByLayer_Layer, SignaturePrefix + "artworkbylayer_layer"     },
            { ReportPart.GlobalSettings, SignaturePrefix + "globalsettings"   },
            { ReportPart.SystemLevelPowerNetworkResults, SignaturePrefix + "systemlevelpowernetworkresults_head"     },
            { ReportPart.SystemLevelPowerNetworkResults_Diagramm, SignaturePrefix + "systemlevelpowernetworkresults_diagramm"     },
            { ReportPart.SystemLevelPowerNetworkResults_Info, SignaturePrefix + "systemlevelpowernetworkresults_info"     },
            { ReportPart.SystemLevelPowerNetworkResults_WorstMarginTable, SignaturePrefix + "systemlevelpowernetworkresults_worstmargintable"     },
            { ReportPart.NetworkDetails, SignaturePrefix + "networkdetails_head"     },
            { ReportPart.NetworkDetails_Network, SignaturePrefix + "networkdetails_network_head"     },
            { ReportPart.NetworkDetails_Image, SignaturePrefix + "networkdetails_network_image"     },
            { ReportPart.NetworkDetails_Info, SignaturePrefix + "networkdetails_network_info"     },
            { ReportPart.NetworkDetails_WorstMargin, SignaturePrefix + "networkdetails_network_worstmargin"     },
            { ReportPart.NetworkDetails_ListOfViolations, SignaturePrefix + "networkdetails_network_listofviolations"     },
            { ReportPart.NetworkDetails_VoltageSourcePerformanceSummary, SignaturePrefix + "networkdetails_network_voltagesourceperformancesummary"     },
            { ReportPart.NetworkDetails_VoltageSourcePinVoltageCurrentDetails, SignaturePrefix + "networkdetails_network_voltagesourcepinvoltagecurrentdetails"     },
            { ReportPart.NetworkDetails_LoadPerformanceSummary, SignaturePrefix + "networkdetails_network_loadperformancesummary"     },
            { ReportPart.NetworkDetails_LoadPinVoltageCurrentDetails, SignaturePrefix + "networkdetails_network_loadpinvoltagecurrentdetails"     },
            { ReportPart.NetworkDetails_SeriesElementPerformanceSummary, SignaturePrefix + "networkdetails_network_serieselementperformancesummary"     },
            { ReportPart.NetworkDetails_SeriesElementPinVoltageCurrentDetails, SignaturePrefix + "networkdetails_network_serieselementpinvoltagecurrentdetails"     },
            { ReportPart.NetworkDetails_FailedViaSummary, SignaturePrefix + "networkdetails_network_failedviasummary"     },
            { ReportPart.NetworkDetails_ExcessiveNonViaCurrentDensity, SignaturePrefix + "networkdetails_network_excessivenonviacurrentdensity"     },
            { ReportPart.NetworkDetails_ComponentDefinitionSummary, SignaturePrefix + "networkdetails_network_componentdefinitionsummary"     },
            { ReportPart.VoltageCurrentProbes, SignaturePrefix + "voltagecurrentprobes"     },
            { ReportPart.SystemSimulationMessages, SignaturePrefix + "messages"     },
        };

        /// <summary>
        /// Anchor skeleton. After substitution, the onclick call to the page's UnfoldFolded
        /// function and the href fragment both carry the same target ID, and the element text is
        /// the caption.
        /// </summary>
        private static string linkTemplate = "<A id=\"id\" onclick=\"UnfoldFolded('signature96t0879g09870gj0m_ReportSignature_hyperlinkid_SignatureLinkID')\" href=\"#signature96t0879g09870gj0m_ReportSignature_hyperlinkid_SignatureLinkID\">signature96t0879g09870gj0m_ReportSignature_hyperlinkid_SignatureLinkCaption</A>";

        /// <summary>
        /// Makes each layer's artwork section separately addressable by appending the layer's ID to
        /// the ArtworkByLayer_Layer marker. WrapAsLinkToLayer builds the same text for the same
        /// layer.
        /// </summary>
        public static void SignLayerInArtwork(ref string reportTemplate, LayerObject layer)
        {
            Sign(ref reportTemplate, ReportPart.ArtworkByLayer_Layer,  ReportUtils.GetLayerStringID(layer));
        }

        public static void SignNetworkInNetworkDetails(ref string reportTemplate, NetworkModel network)
        {
            // The ID is computed once and reused, so all fourteen subsection markers of this
            // network get the same suffix. WrapAsLinkToNetwork calls the same helper, so its links
            // agree with these markers.
            var strNetName = ReportUtils.GetNetworkStringID(network);

            // Adding a per-network subsection takes three steps: a ReportPart member, a signatures
            // entry and a Sign call here.
            Sign(ref reportTemplate, ReportPart.NetworkDetails_Network, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_Image, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_Info, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_WorstMargin, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_ListOfViolations, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_VoltageSourcePerformanceSummary, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_VoltageSourcePinVoltageCurrentDetails, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_LoadPerformanceSummary, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_LoadPinVoltageCurrentDetails, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_SeriesElementPerformanceSummary, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_SeriesElementPinVoltageCurrentDetails, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_FailedViaSummary, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_ExcessiveNonViaCurrentDensity, strNetName);
            Sign(ref reportTemplate, ReportPart.NetworkDetails_ComponentDefinitionSummary, strNetName);

        }


        /// <summary>
        /// Passes ReportUtils.ReplaceSignature the bare marker and the marker with the suffix
        /// appended. For the ID "N1" and NetworkDetails_Info, the second is the prefix,
        /// "networkdetails_network_info" and "N1" joined with no separator.
        /// </summary>
        private static void Sign(ref string reportTemplate, ReportPart reportPart, string text )
        {
            ReportUtils.ReplaceSignature(ref reportTemplate, signatures[reportPart], signatures[reportPart] + text);
        }

        public static string WrapAsLink(ReportPart reportPart, string templateStr)
        {
            // The ID is replaced before the caption, so text inside templateStr is never scanned
            // for the ID placeholder. The link targets the bare marker with no suffix.
            return linkTemplate.Replace(LinkTemplateID, signatures[reportPart]).Replace(LinkTemplateCaption, templateStr);
        }

        public static string WrapAsLinkToNetwork(ReportPart reportPart, string templateStr, NetworkModel network)
        {
            var networkName = ReportUtils.GetNetworkStringID(network);
            // Appends the network ID exactly as Sign does, so the link targets the section that
            // SignNetworkInNetworkDetails renamed for the same network and part.
            return linkTemplate.Replace(LinkTemplateID, signatures[reportPart] + networkName).Replace(LinkTemplateCaption, templateStr);
        }

        public static string WrapAsLinkToLayer(ReportPart reportPart, string templateStr, LayerObject layer)
        {
            var layerName = ReportUtils.GetLayerStringID(layer);
            // Same pairing for layers: when reportPart is ArtworkByLayer_Layer, the target equals
            // the marker that SignLayerInArtwork produces for this layer.
            return linkTemplate.Replace(LinkTemplateID, signatures[reportPart] + layerName).Replace(LinkTemplateCaption, templateStr);
        }

    }
}
