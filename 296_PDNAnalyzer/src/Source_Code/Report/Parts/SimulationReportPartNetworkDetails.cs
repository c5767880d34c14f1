/*
 * Builds the network details section of an HTML report by taking one signed template block out of
 * the report and filling a copy of it for every selected network. For each network the copy gets a
 * hyperlink mark, the network name, an optional diagram, the overall pass/fail text and the power
 * consumption. It then gets the result tables allowed by the report settings, the network's stored
 * screenshots and a component definition table. All of these helpers edit the same per-network
 * string through ref. The filled copies are joined in the order of the simulator's network list
 * and inserted back at the position returned by the first extraction.
 */
namespace PDNAnalyzer.Source_Code.Report.Parts
{
    using System.Collections.Generic;
    using System.Linq;

    using PDNAnalyzer.Source_Code.Report.ReportDataUnits;
    using PDNAnalyzer.Source_Code.Report;
    using PDNAnalyzer.WPF.ViewModel.ResultTables;

    using PDNA.DataModel;
    using System;

    /// <summary>
    /// A report part class for the network details section. 
    /// </summary>
    public class SimulationReportPartNetworkDetails : SimulationReportPartBase
    {
        /// <summary>
        /// In-report signature of the complete template before the replacements.
        /// </summary>
        public const string InReportSignatureTableStart = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Start-->";
        
        /// <summary>
        /// End signature of the complete template before the replacements.
        /// </summary>
        public const string InReportSignatureTableEnd = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details End-->";
        
        /// <summary>
        /// In-report signature of the network summary part of the complete template before the replacements.
        /// </summary>
        public const string InReportSignatureTableInfoStart = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Info Start-->";
        
        /// <summary>
        /// End of the network summary part of the complete template before the replacements.
        /// </summary>
        public const string InReportSignatureTableInfoEnd = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Info End-->";

        /// <summary>
        /// In-report signature of the network results table part.
        /// </summary>
        public const string InReportSignatureNetworkResultsPartStart = "<!--signature96t0879g09870gj0m_ReportSignature_NetworkResultsPart Start-->";
        
        /// <summary>
        /// End of the network results table part.
        /// </summary>
        public const string InReportSignatureNetworkResultsPartEnd = "<!--signature96t0879g09870gj0m_ReportSignature_NetworkResultsPart End-->";

        /// <summary>
        /// In-report signature of the detailed analysis results table part.
        /// </summary>
        public const string InReportSignatureDetailedAnalysisResultsPartStart = "<!--signature96t0879g09870gj0m_ReportSignature_DetailedAnalysisResultsPart Start-->";

        /// <summary>
        /// End of the detailed analysis results table part.
        /// </summary>
        public const string InReportSignatureDetailedAnalysisResultsPartEnd = "<!--signature96t0879g09870gj0m_ReportSignature_DetailedAnalysisResultsPart End-->";

        /// <summary>
        /// The signature of the network name.
        /// </summary>
        public const string InReportSignatureNetworkName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_NetworkName";

        /// <summary>
        /// The signature of the parameter value.
        /// </summary>
        public const string InReportSignatureParamValue = "signature96t0879g09870gj0m_ReportSignature_PDNAnalizerGlobalSettings_ParamValue";

        /// <summary>
        /// In-report signature of the image part of the complete template before the replacements.
        /// </summary>
        public const string InReportSignatureTableImageStart = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Image Start-->";
        
        /// <summary>
        /// End of the image part of the complete template before the replacements.
        /// </summary>
        public const string InReportSignatureTableImageEnd = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Image End-->";
        
        /// <summary>
        /// The signature of the image file name.
        /// </summary>
        public const string InReportSignatureImageFileName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_ImageFileName";
        
        /// <summary>
        /// The signature of the image name.
        /// </summary>
        public const string InReportSignatureImageName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_ImageName";

        /// <summary>
        /// In-report signature of the image part of the complete template before the replacements.
        /// </summary>
        public const string InReportSignatureTableDiagrammStart = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Diagramm Start-->";

        /// <summary>
        /// End of the image part of the complete template before the replacements.
        /// </summary>
        public const string InReportSignatureTableDiagrammEnd = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Diagramm End-->";

        /// <summary>
        /// The signature of the image file name.
        /// </summary>
        public const string InReportSignatureDiagrammFileName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_DiagrammFileName";

        /// <summary>
        /// The signature of the image name.
        /// </summary>
        public const string InReportSignatureDiagrammName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_DiagrammName";

        //---------------------------------
        /// <summary>
        /// The signature of the pass/fail info.
        /// </summary>
        public const string InReportSignaturePassFail = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_PassFail";

        /// <summary>
        /// The signature of the power consumption info.
        /// </summary>
        public const string InReportSignaturePowerConsumption = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_PowerConsumption";

        /// <summary>
        /// Inserts into the template with value or with empty string of there is no data.
        /// </summary>
        /// <param name="simulator">The simulator controller.</param>
        /// <param name="networksToInclude">Selected networks.</param>
        /// <param name="htmlReport">The report.</param>
        /// <returns>
        /// Returns true if succeed, otherwise, false.
        /// </returns>
        public static bool Insert(
            SimulatorManager simulator,
            List<NetworkModel> networksToInclude,
            ref string htmlReport)
        {
            // Receives the position that ExtractSignedPart reports for the template block; the
            // joined per-network output is inserted at exactly this offset at the end, so
            // htmlReport must not be changed between these two points.
            int index;
            // The template is read once, and every network works on its own copy of it.
            // Placeholders inside it are only filled in those copies, never in the template
            // itself.
            string template = ReportUtils.ExtractSignedPart(ref htmlReport, InReportSignatureTableStart, InReportSignatureTableEnd, out index, false);
            // Accumulates the filled copies; stays empty when no network in the simulator is also
            // in networksToInclude.
            string result = "";

            List<string> columnNames = new List<string>(simulator.SimulateResult.GetLayerNames().ToArray());

            // The loop runs over simulator.Networks and only filters by networksToInclude, so the
            // output order follows the simulator's list, not the caller's. A network listed twice
            // in networksToInclude still appears once, and entries not present in
            // simulator.Networks are ignored.
            foreach (NetworkModel network in simulator.Networks)
            {
                // List.Contains compares with the element type's Equals, so selection depends on
                // how NetworkModel defines equality; each check scans the whole list.
                if (networksToInclude.Contains(network))
                {
                    // Strings are immutable, so assigning the template and then replacing
                    // signatures through ref rebinds curResult only; the next network again starts
                    // from the unfilled template.
                    string curResult = template;

                    // Runs on the raw copy before any placeholder is replaced, so the hyperlink
                    // mark is applied while the template text is still unchanged.
                    HyperlinksHelper.SignNetworkInNetworkDetails(ref curResult, network);

                    // The string ID is appended to every table ID below, e.g.
                    // "NetworkDetailsWorstMarginsTableID_" plus this value, so that tables from
                    // different networks in the same report get distinct IDs.
                    var networkId = ReportUtils.GetNetworkStringID(network);

                    //---------------------------------
                    ReportUtils.ReplaceSignature(ref curResult, InReportSignatureNetworkName, network.Name);


                    //---------------------------------
                    DataUnitReportNetworkDetailsDiagramm.GetDiagramm(
                        simulator,
                        network,
                        imageDescription =>
                        {
                            // The callback captures curResult and rewrites it. Its edits reach the
                            // output only if it runs before curResult is appended to result at the
                            // end of this iteration. A null description means no diagram image is
                            // available for this network.
                            if (imageDescription == null)
                            {
                                // Removes the whole diagram block from this network's copy, so no
                                // image markup with unfilled file name or name signatures is left
                                // behind.
                                ReportUtils.ExtractSignedPart(
                                    ref curResult,
                                    InReportSignatureTableDiagrammStart,
                                    InReportSignatureTableDiagrammEnd);
                                // Leaves the callback early; the file name and name replacements
                                // below apply only when an image exists.
                                return;
                            }

                            // Points the diagram image at the path relative to the report, as
                            // stored in the image description.
                            ReportUtils.ReplaceSignature(
                                ref curResult,
                                InReportSignatureDiagrammFileName,
                                imageDescription.RelativeFilePath);
                            // Builds the label from the network name; for a network named "VCC"
                            // the text becomes "Diagramm for VCC network".
                            ReportUtils.ReplaceSignature(
                                ref curResult,
                                InReportSignatureDiagrammName,
                                "Diagramm for " + network.Name + " network");
                        });

                    // The overall verdict for this single network, as opposed to the project-wide
                    // verdict computed elsewhere.
                    var isPassNet = DataUnitReportNetworkDetailsPassFails.GetOverallResult(simulator, network);
                    // Converts the flag to HTML: true gives PASS in black, false gives FAIL in
                    // bold red, both wrapped in a font tag.
                    var strIsPassNet = SimulationReportPartBase.GetCommonPassFailText(isPassNet);
                    // Replaces the pass/fail signature in this network's copy only; other networks
                    // get their own verdict text.
                    ReportUtils.ReplaceSignature(
                        ref curResult, InReportSignaturePassFail, strIsPassNet);

                    //---------------------------------
                    ReportUtils.ReplaceSignature(
                        ref curResult,
                        InReportSignaturePowerConsumption,
                        DataUnitReportNetworkDetailsPowerConsumption.GetPower(simulator, network));

                    //---------------------------------
                    if (!simulator.Report.ReportSettings.NeedNetworkResults)
                    {
                        // With network results turned off, the results sub-block is cut out of
                        // this copy, together with the table place markers inside it. The three
                        // tables in the other branch are then never built.
                        ReportUtils.ExtractSignedPart(
                            ref curResult,
                            InReportSignatureNetworkResultsPartStart,
                            InReportSignatureNetworkResultsPartEnd);
                    }
                    else
                    {
                        // Every InsertIntoReport call gets four things: a table object created for
                        // this network with a network-specific ID, the copy to edit, a heading,
                        // and two signatures. The first signature is the table ID placeholder and
                        // the second is the HTML comment that marks where the table goes. Each
                        // table needs its own pair in the template.
                        ResultTableToHTML.InsertIntoReport(
                            new ResultTableNetworkDetailsWorstMargins(
                                simulator,
                                network,
                                "NetworkDetailsWorstMarginsTableID_" + networkId),
                            ref curResult,
                            "Least Margins",
                            "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsWorstMargins_TableID",
                            "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsWorstMargins_TablePlace:-->",
                            ResultTableToHTML.TemplateType.Sortered);

                        // Unlike its neighbours this table is passed null as the heading argument;
                        // its ID and place marker still differ from those of the Least Margins
                        // table above.
                        ResultTableToHTML.InsertIntoReport(
                            new ResultTableNetworkDetailsWorstPercentsMargins(
                                simulator,
                                network,
                                "NetworkDetailsWorstMarginsInPercents_TableID_" + networkId),
                            ref curResult,
                            null,
                            "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsWorstMarginsInPercents_TableID",
                            "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsWorstMarginsInPercents_TablePlace:-->",
                            ResultTableToHTML.TemplateType.Sortered);

                        // Third table of the network results sub-block; it is only present when
                        // NeedNetworkResults is set.
                        ResultTableToHTML.InsertIntoReport(
                            new ResultTableNetworkDetailsListOfViolations(
                                simulator,
                                network,
                                "NetworkDetailsListOfViolationsTableID_" + networkId),
                            ref curResult,
                            "List of Violations",
                            "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsListOfViolations_TableID",
                            "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsListOfViolations_TablePlace:-->",
                            ResultTableToHTML.TemplateType.Sortered);
                    }

                    //---------------------------------
                    if (!simulator.Report.ReportSettings.NeedDetailedAnalysisResults)
                    {
                        // With detailed analysis turned off, the whole detailed sub-block is
                        // removed from this copy, so none of the eight tables in the else branch
                        // is generated.
                        ReportUtils.ExtractSignedPart(
                            ref curResult,
                            InReportSignatureDetailedAnalysisResultsPartStart,
                            InReportSignatureDetailedAnalysisResultsPartEnd);
                    }
                    else
                    {
                        // The detailed tables are inserted one after another into the same copy.
                        // Each call only looks for its own ID signature and place marker, so the
                        // calls do not depend on each other's output.
                        ResultTableToHTML.InsertIntoReport(
                            new ResultTableNetworkDetailsVoltageSourcePerformanceSummary(
                                simulator,
                                network,
                                "NetworkDetailsVoltageSourcePerformanceSummaryTableID_" + networkId),
                            ref curResult,
                            "Voltage Source Performance Summary",
                            "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsVoltageSourcePerformanceSummary_TableID",
                            "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsVoltageSourcePerformanceSummary_TablePlace:-->",
                            ResultTableToHTML.TemplateType.Sortered);

                        // Pin-level voltage/current details for the voltage sources, with an ID
                        // built from this network's string ID.
                        ResultTableToHTML.InsertIntoReport(
                            new ResultTableNetworkDetailsVoltageSourcePinVoltageCurrentDetails(
                                simulator,
                                network,
                                "NetworkDetailsVoltageSourcePinVoltageCurrentDetailsTableID_" + networkId),
                            ref curResult,
                            "Voltage Source Pin Voltage/Current Details",
                            "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsVoltageSourcePinVoltageCurrentDetails_TableID",
                            "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsVoltageSourcePinVoltageCurrentDetails_TablePlace:-->",
                            ResultTableToHTML.TemplateType.Sortered);

                        // Performance summary for the loads, keyed by this network's string ID.
                        ResultTableToHTML.InsertIntoReport(
                            new ResultTableNetworkDetailsLoadPerformanceSummary(
                                simulator,
                                network,
                                "NetworkDetailsLoadPerformanceSummaryTableID_" + networkId),
                            ref curResult,
                            "Load Performance Summary",
                            "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsLoadPerformanceSummary_TableID",
                            "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsLoadPerformanceSummary_TablePlace:-->",
                            ResultTableToHTML.TemplateType.Sortered);

                        // Pin-level voltage/current details for the loads of this network.
                        ResultTableToHTML.InsertIntoReport(
                            new ResultTableNetworkDetailsLoadPinVoltageCurrentDetails(
                                simulator,
                                network,
                                "NetworkDetailsLoadPinVoltageCurrentDetailsTableID_" + networkId),
                            ref curResult,
                            "Load Pin Voltage/Current Details",
                            "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsLoadPinVoltageCurrentDetails_TableID",
                            "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsLoadPinVoltageCurrentDetails_TablePlace:-->",
                            ResultTableToHTML.TemplateType.Sortered);

                        // Performance summary for the series elements of this network.
                        ResultTableToHTML.InsertIntoReport(
                            new ResultTableNetworkDetailsSeriesElementPerformanceSummary(
                                simulator,
                                network,
                                "NetworkDetailsSeriesElementPerformanceSummaryTableID_" + networkId),
                            ref curResult,
                            "Series Element Performance Summary",
                            "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsSeriesElementPerformanceSummary_TableID",
                            "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsSeriesElementPerformanceSummary_TablePlace:-->",
                            ResultTableToHTML.TemplateType.Sortered);

                        // Pin-level voltage/current details for the series elements of this
                        // network.
                        ResultTableToHTML.InsertIntoReport(
                            new ResultTableNetworkDetailsSeriesElementPinVoltageCurrentDetails(
                                simulator,
                                network,
                                "NetworkDetailsSeriesElementPinVoltageCurrentDetailsTableID_" + networkId),
                            ref curResult,
                            "Series Element Pin Voltage/Current Details",
                            "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsSeriesElementPinVoltageCurrentDetails_TableID",
                            "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsSeriesElementPinVoltageCurrentDetails_TablePlace:-->",
                            ResultTableToHTML.TemplateType.Sortered);

                        // Summary of the failed vias for this network, inserted at its own place
                        // marker.
                        ResultTableToHTML.InsertIntoReport(
                            new ResultTableNetworkDetailsFailedViaSummary(
                                simulator,
                                network,
                                "NetworkDetailsFailedViaSummaryTableID_" + networkId),
                            ref curResult,
                            "Failed Via Summary",
                            "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsFailedViaSummary_TableID",
                            "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsFailedViaSummary_TablePlace:-->",
                            ResultTableToHTML.TemplateType.Sortered);

                        // Last table of the detailed sub-block; the screenshots and the component
                        // definition summary that follow are added whatever the two settings above
                        // say.
                        ResultTableToHTML.InsertIntoReport(
                            new ResultTableNetworkDetailsExcessiveNonViaCurrentDensity(
                                simulator,
                                network,
                                "NetworkDetailsExcessiveNonViaCurrentDensityTableID_" + networkId),
                            ref curResult,
                            "Excessive Non-Via Current Density",
                            "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsExcessiveNonViaCurrentDensity_TableID",
                            "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsExcessiveNonViaCurrentDensity_TablePlace:-->",
                            ResultTableToHTML.TemplateType.Sortered);
                    }

                    //---------------------------------
                    SimulationReportPartNetworkDetailsScreenshots.Insert(simulator, network, simulator.Report.ImagesHelper, ref curResult);

                    //---------------------------------
                    ResultTableToHTML.InsertIntoReport(
                            new ResultTableNetworkDetailsComponentDefinitionSummary(
                                simulator,
                                network,
                                "NetworkDetailsComponentDefinitionSummaryTableID_" + networkId),
                            ref curResult,
                            "Component Definition Summary",
                            "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsComponentDefinitionSummary_TableID",
                            "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsComponentDefinitionSummary_TablePlace:-->",
                            ResultTableToHTML.TemplateType.Sortered);

                    //---------------------------------

                    result += curResult;
                }
            }
            // Puts all filled copies back at the extracted block's position in one step; when no
            // network was selected, an empty string is inserted.
            htmlReport = htmlReport.Insert(index, result);
            // Returns true on every path; a failure inside the helpers is not turned into a false
            // result here.
            return true;
        }
    }
}
