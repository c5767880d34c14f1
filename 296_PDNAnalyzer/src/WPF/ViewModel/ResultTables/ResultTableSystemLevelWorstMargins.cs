/*
 * Builds a report table that shows, for each kind of design check, the single worst margin found
 * across all simulated networks. All the work happens in the constructor. It sets a five-column
 * header, then handles eight categories in a fixed order: load voltage, source current, source pin
 * current, linear VRM power, series element current, non-via current density, via drill current
 * and via current density. For each category it gathers results, drops those with no limit, picks
 * the smallest margin and adds one row holding the margin, a pass/fail item, the owning network
 * link(s) and an ID or net. A category with no qualifying candidate adds no row, so the table can
 * hold anywhere from zero to eight rows.
 */
using PDNA.Common;
using PDNA.DataModel;
using PDNA.DataModel.ResultDataModel;
using PDNAnalyzer.Common;
using PDNAnalyzer.Data;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.Source_Code.Report;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    /// <summary>
    /// Rows appear in the order their blocks run in the constructor, so moving a block reorders the
    /// table.
    /// </summary>
    public class ResultTableSystemLevelWorstMargins : ResultTable
    {

        /// <summary>
        /// The base constructor runs first and sets up the table. Every block below reads only from
        /// simulator.SimulateResult and simulator.Settings.
        /// </summary>
        public ResultTableSystemLevelWorstMargins(SimulatorManager simulator, string tableId) : base(simulator, tableId)
        {
            // Every AddObjectsLine call below passes five values in this column order. A new
            // column must be added to each row as well.
            Header = new(new string[] { "Margin Type", "Absolute", "Pass/Fail", "Network", "ID" });

            // Current loads and resistor loads are both cast to LoadResult so their voltage
            // margins can be compared in one list and one worst load chosen across both kinds.
            List<LoadResult> loads = new List<LoadResult>();
            foreach(var netResult in simulator.SimulateResult.GetNetworkResults())
            {
                loads.AddRange(netResult.GetAllResultsByTypes<CurrentLoadResult>().Cast<LoadResult>().ToList());
                loads.AddRange(netResult.GetAllResultsByTypes<ResistorLoadResult>().Cast<LoadResult>().ToList());
            }
            // A load qualifies when its min or max voltage limit is non-zero. Among those, the
            // smallest MarginVoltage is reported; for example, margins 0.05 and -0.02 pick the
            // -0.02 load. With no qualifying load the row is omitted.
            var worstLoadVoltage = loads
                .Where((x) => x.GetMinVoltage() != 0 || x.GetMaxVoltage() != 0) //Filter all loads that do not have voltage criteria
                .MinimumOrDefault((r) => r.MarginVoltage);
            if (worstLoadVoltage != null)
            {
                // Pass/fail comes from the result's own criteria check rather than from the sign
                // of the displayed margin.
                bool passLoadVoltage = worstLoadVoltage.IsPassCritieria();
                // The owning network is looked up among all network results. Its name becomes a
                // bold hyperlink to the network details part of the report.
                var network = worstLoadVoltage.GetOwnNetwork(simulator.SimulateResult.GetNetworkResults());
                AddObjectsLine("Load Voltage (V)",
                               worstLoadVoltage.MarginVoltage.DoubleToEngineerString(DefaultSignificantCount),
                               GetCommonPassFailItem(passLoadVoltage),
                               new Item(network.Network.Name,
                                      new BoldTag(),
                                      new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, network.Network)),
                               new Item(worstLoadVoltage.ID));
            }

            // Sources are collected once here and reused by both the total current row and the pin
            // current row.
            List<SourceResult> sources = new List<SourceResult>();
            foreach (var netResult in simulator.SimulateResult.GetNetworkResults())
            {
                sources.AddRange(netResult.GetAllResultsByTypes<SourceResult>().Cast<SourceResult>().ToList());
            }

            // Only sources with a non-zero max current criterion are ranked, and the one with the
            // smallest CurrentMargin is reported.
            var worstSourceCurrent = sources
                .Where((x) => x.GetMaxCurrentCriteria() != 0) //Filter all sources that do not have any criteria set
                .MinimumOrDefault((r) => r.CurrentMargin);
            if(worstSourceCurrent != null)
            {
                bool passSourceCurrent = worstSourceCurrent.IsPassMaxCurrentCriteria();
                var network = worstSourceCurrent.GetOwnNetwork(simulator.SimulateResult.GetNetworkResults());
                AddObjectsLine("Voltage Source Current (A)",
                               worstSourceCurrent.CurrentMargin.DoubleToEngineerString(DefaultSignificantCount),
                               GetCommonPassFailItem(passSourceCurrent),
                               new Item(network.Network.Name,
                                      new BoldTag(),
                                      new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, network.Network)),
                               new Item(worstSourceCurrent.ID));
            }

            // This filter is separate from the one above because a source can have a pin current
            // limit without a total current limit. The two rows may therefore name different
            // sources.
            var worstSourcePinCurrent = sources
                .Where((x) => x.GetMaxPinCurrentCriteria() != 0) //Filter all sources that do not have any pin current criteria
                .MinimumOrDefault((r) => r.PinCurrentMargin);
            if (worstSourcePinCurrent != null)
            {
                bool passSourcePinCurrent = worstSourcePinCurrent.IsPassMaxPinCurrentCriteria();
                var network = worstSourcePinCurrent.GetOwnNetwork(simulator.SimulateResult.GetNetworkResults());
                AddObjectsLine("Voltage Source Pin Current (A)",
                               worstSourcePinCurrent.PinCurrentMargin.DoubleToEngineerString(DefaultSignificantCount),
                               GetCommonPassFailItem(passSourcePinCurrent),
                               new Item(network.Network.Name,
                                      new BoldTag(),
                                      new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, network.Network)),
                               new Item(worstSourcePinCurrent.ID));
            }

            // Linear VRM results are gathered across all networks in the same way as sources.
            List<LinearVRMSourceResult> lvrms = new List<LinearVRMSourceResult>();
            foreach (var netResult in simulator.SimulateResult.GetNetworkResults())
            {
                lvrms.AddRange(netResult.GetAllResultsByTypes<LinearVRMSourceResult>().Cast<LinearVRMSourceResult>().ToList());
            }

            // VRMs with a zero power dissipation criterion are skipped; the smallest PowerMargin
            // among the rest is reported.
            var worstLVRMPowerDissipation = lvrms
                .Where((x) => x.MaxPowerDissipationCriteria != 0) //Filter all sources that do not have any power dissipation criteria
                .MinimumOrDefault((r) => r.PowerMargin);
            if (worstLVRMPowerDissipation != null)
            {
                bool passLVRMPowerDissipation = worstLVRMPowerDissipation.IsPassPowerDissipationCriteria();
                var network = worstLVRMPowerDissipation.GetOwnNetwork(simulator.SimulateResult.GetNetworkResults());
                AddObjectsLine("Linear VRM Power Dissipation (W)",
                               worstLVRMPowerDissipation.PowerMargin.DoubleToEngineerString(DefaultSignificantCount),
                               GetCommonPassFailItem(passLVRMPowerDissipation),
                               new Item(network.Network.Name,
                                      new BoldTag(),
                                      new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, network.Network)),
                               worstLVRMPowerDissipation.ID);
            }

            List<SeriesElementResult> seriesElements = new List<SeriesElementResult>();
            foreach (var netResult in simulator.SimulateResult.GetNetworkResults())
            {
                seriesElements.AddRange(netResult.GetAllResultsByTypes<SeriesElementResult>().Cast<SeriesElementResult>().ToList());
            }

            // Series elements without a max current criterion are skipped, and the smallest
            // CurrentMargin wins.
            var worstSeriesElement = seriesElements
                .Where((x) => x.GetMaxCurrentCriteria() != 0) //Filter all series elements that do not have any criteria set
                .MinimumOrDefault((r) => r.CurrentMargin);
            if (worstSeriesElement != null)
            {
                bool passSeriesElementCurrent = worstSeriesElement.IsPassCritieria();
                var network = worstSeriesElement.GetOwnNetwork(simulator.SimulateResult.GetNetworkResults());
                AddObjectsLine(new Item("Series Element Current (A)"),
                               worstSeriesElement.CurrentMargin.DoubleToEngineerString(DefaultSignificantCount),
                               GetCommonPassFailItem(passSeriesElementCurrent),
                               new Item(network.Network.Name,
                                      new BoldTag(),
                                      new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, network.Network)),
                               worstSeriesElement.ID);
            }

            // Each child of the JSON result is ranked by its layer's limit minus its peak current
            // density. Internal and surface layers use different limits. For example, with a limit
            // of 50 and a peak of 62 the margin is -12, which ranks ahead of a layer with margin
            // 3. Limits at or below 1e-12 count as no limit and rank at double.MaxValue.
            var copperResult = simulator.SimulateResult.JsonResult.GetAllChildren(true, false)
                .MinimumOrDefault((child) =>
                {
                    var layerLimit = child.IsInternalLayer(simulator) ?
                                                simulator.Settings.Conductors.InternalLayersMaxCurrentDensity : simulator.Settings.Conductors.SurfaceLayersMaxCurrentDensity;
                    return layerLimit > 1e-12 ? layerLimit - child.CurrentDensityBounds.Max : double.MaxValue; //layer without criteria is not taken into consideration
                });
            if(copperResult != null) 
            {
                // The limit is looked up again because the selector keeps only the chosen result,
                // not its computed margin.
                var maxCurrentDensity = copperResult.IsInternalLayer(simulator) ?
                                            simulator.Settings.Conductors.InternalLayersMaxCurrentDensity : simulator.Settings.Conductors.SurfaceLayersMaxCurrentDensity;
                // Skips the row when the chosen layer's limit is effectively zero, which means no
                // density criterion is set. The selection above ranks results on layers without a
                // limit at double.MaxValue, so they are only chosen when no layer has a limit.
                if(maxCurrentDensity > 1e-12)
                {
                    var currentDensity = copperResult.CurrentDensityBounds.Max;
                    var marginCurrentDensity = maxCurrentDensity - currentDensity;
                    // A result exactly at the limit, with a margin of 0, counts as a pass.
                    bool passNonViaCurrrentDensity = marginCurrentDensity >= 0;
                    // One net can belong to several networks, so the cell collects a bold
                    // hyperlink for every network sharing the net. The ID column shows the net
                    // itself.
                    Cell cell_system_level_wrost_cell_non_via_current_density = new Cell();
                    
                    foreach (var net in simulator.GetNetworksByNet(copperResult.Net))
                    {
                        cell_system_level_wrost_cell_non_via_current_density.AddItem(new Item(net.Name,
                                      new BoldTag(),
                                      new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, net)));
                    }
                    // The margin is computed in system units and converted to the display unit
                    // just before formatting. The label carries the matching unit string.
                    AddObjectsLine(new Item($"Non-Via Current Density ({simulator.Settings.Visualisation.GetCurrentDensityUnitString()})"),
                                    new Item(simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(marginCurrentDensity).DoubleToEngineerString(DefaultSignificantCount)),
                                    GetCommonPassFailItem(passNonViaCurrrentDensity),
                                    cell_system_level_wrost_cell_non_via_current_density,
                                    new Item(copperResult.Net));
                }
            }

            // Each via's size is converted from coordinates to mils and used to look up the drill
            // current limit for that size. A limit of zero means the via is not ranked. For
            // example, a limit of 1.0 A with 1.3 A flowing gives a margin of -0.3.
            var drillResult = simulator.SimulateResult.ViasResult.
                MinimumOrDefault((via) =>
                {
                    double viaSizeInMils = EDP.Utils.CoordToMils(via.ViaSize);
                    var maxCurrentForDrillSize = simulator.Settings.Conductors.DrillMaxCurrentSettings.GetMaxAvailCurrentForDrill(viaSizeInMils);
                    if (maxCurrentForDrillSize == 0) //if the drill does not have any criteria
                    {
                        return double.MaxValue; //do not take it into consideration
                    }
                    return maxCurrentForDrillSize - via.Current;
                });
            if (drillResult != null) {
                // The limit for the chosen via is recomputed because the selector's value is not
                // kept.
                double viaSizeInMils = EDP.Utils.CoordToMils(drillResult.ViaSize);
                var drillCurrentCriteria = simulator.Settings.Conductors.DrillMaxCurrentSettings.GetMaxAvailCurrentForDrill(viaSizeInMils);
                // When every via had no drill limit, the chosen via still lacks one, so the row is
                // omitted. Any limit at or below 1e-12 also skips the row.
                if (drillCurrentCriteria > 1e-12)
                {
                    // As with copper density, a margin of zero or more is a pass.
                    var drillMargin = drillCurrentCriteria - drillResult.Current;
                    bool passDrillCurrent = drillMargin >= 0;
                    Cell cell_system_level_wrost_cell_drill_current = new Cell();
                    
                    // All networks that contain the via's net are linked in the network cell.
                    foreach (var net in simulator.GetNetworksByNet(drillResult.Net))
                    {
                        cell_system_level_wrost_cell_drill_current.AddItem(new Item(net.Name,
                                      new BoldTag(),
                                      new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, net)));
                    }
                    AddObjectsLine(new Item($"Via Current (A)"),
                                    new Item(drillMargin.DoubleToEngineerString(DefaultSignificantCount)),
                                    GetCommonPassFailItem(passDrillCurrent),
                                    cell_system_level_wrost_cell_drill_current,
                                    new Item(drillResult.Net));
                }
            }

            // Vias are ranked by their own MaxCurrentDensityCriteria minus their peak current
            // density. Vias with no criterion are effectively excluded.
            var viaResult = simulator.SimulateResult.ViasResult
                .MinimumOrDefault((via) => (via.MaxCurrentDensityCriteria == 0) ? double.MaxValue : via.MaxCurrentDensityCriteria - via.MaxCurrentDensity); //set to max value if via does not have any criteria, so it does not take this via into consideration
            // A row is added only when a via was returned and the global via current density limit
            // is non-zero in magnitude.
            if (viaResult != null && Math.Abs(simulator.Settings.Conductors.ViaMaxCurrentDensity) > 1e-12)
            {
                // The reported margin uses the global ViaMaxCurrentDensity setting, not the
                // per-via criterion that was used for ranking.
                double maxViaCurrentDensity = simulator.Settings.Conductors.ViaMaxCurrentDensity;
                double viaCurrentDensity = viaResult.MaxCurrentDensity;
                double marginViaCurrentDensity = maxViaCurrentDensity - viaCurrentDensity;
                bool passViaCurrrentDensity = marginViaCurrentDensity >= 0;
                Cell cell_system_level_wrost_cell_via_current_density = new Cell();
                
                foreach (var net in simulator.GetNetworksByNet(viaResult.Net))
                {
                    cell_system_level_wrost_cell_via_current_density.AddItem(new Item(net.Name,
                                  new BoldTag(),
                                  new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, net)));
                }
                // This row follows the same layout as the non-via density row: the label carries
                // the unit string and the margin is converted to display units.
                AddObjectsLine(new Item($"Via Current Density ({simulator.Settings.Visualisation.GetCurrentDensityUnitString()})"),
                                new Item(simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(marginViaCurrentDensity).DoubleToEngineerString(DefaultSignificantCount)),
                                GetCommonPassFailItem(passViaCurrrentDensity),
                                cell_system_level_wrost_cell_via_current_density,
                                new Item(viaResult.Net));
            }
        }
    }
}
