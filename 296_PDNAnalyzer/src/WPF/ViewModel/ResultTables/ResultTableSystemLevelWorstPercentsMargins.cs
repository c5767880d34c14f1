/*
 * Builds a system-level result table in which each row reports the smallest percentage margin
 * found across all networks for one kind of limit: load voltage, source output and pin current,
 * linear VRM power, series element current, non-via current density, via drill current and via
 * plating current density. Each section gathers candidates from the simulator's results, drops
 * those with no limit set, and picks the one with the minimum margin key. A row is added only when
 * such a candidate exists. Its cells follow the header order: margin, pass/fail, linked network(s)
 * and the element ID or net.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDNA.DataModel;
using PDNA.DataModel.ResultDataModel;
using PDNAnalyzer.Common;
using PDNAnalyzer.Data;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.Source_Code.Report;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public class ResultTableSystemLevelWorstPercentsMargins: ResultTable
    {
        public ResultTableSystemLevelWorstPercentsMargins(SimulatorManager simulator, string tableId) :
           base(simulator, tableId)
        {
            // Five columns; every AddObjectsLine call below passes its cells in this same order.
            Header = new Line("Margin Type (%)", "Percent", "Pass/Fail", "Network", "ID");

            // Load Voltage
            List<LoadResult> loads = new List<LoadResult>(); 
            // Loads are pooled from every network so the chosen row is the worst in the whole
            // system, not per network.
            foreach (NetworkResult netResult in simulator.SimulateResult.GetNetworkResults())
            {
                // Current loads and resistor loads are cast to their common LoadResult type so a
                // single minimum search covers both kinds.
                loads.AddRange(netResult.GetAllResultsByTypes<CurrentLoadResult>().Cast<LoadResult>().ToList());
                loads.AddRange(netResult.GetAllResultsByTypes<ResistorLoadResult>().Cast<LoadResult>().ToList());
            }
            // Loads whose minimum and maximum voltage are both zero are left out, so they never
            // win the minimum.
            LoadResult worstLoadVoltage = loads.Where(x => (x.GetMinVoltage() != 0 || x.GetMaxVoltage() != 0)).MinimumOrDefault(r => r.MarginVolatageInPercent);
            if (worstLoadVoltage != null)
            {
                // Pass/fail comes from the result's own criteria check rather than from the sign
                // of the margin.
                bool passedCriteria = worstLoadVoltage.IsPassCritieria();
                // The owning network is looked up in the full network result list; its name
                // becomes a bold hyperlink to that network's details.
                NetworkResult networkResult = worstLoadVoltage.GetOwnNetwork(simulator.SimulateResult.GetNetworkResults());

                this.AddObjectsLine("Load Voltage",
                    PrepareMarginInPercent(worstLoadVoltage.MarginVolatageInPercent),
                    GetCommonPassFailItem(passedCriteria),
                    new Item(networkResult.Network.Name, new BoldTag(), new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, networkResult.Network)),
                    new Item(worstLoadVoltage.ID));
            }

            // Voltage Source Current
            List<SourceResult> voltageSources = new List<SourceResult>();
            // One shared list of source results feeds both the output-current row and the
            // pin-current row below.
            foreach (NetworkResult netResult in simulator.SimulateResult.GetNetworkResults())
            {
                voltageSources.AddRange(netResult.GetAllResultsByTypes<SourceResult>());
            }
            // Only sources with a nonzero maximum current criterion compete for the output-current
            // row.
            SourceResult worstSourceOutputCurrent = voltageSources.Where(x => x.GetMaxCurrentCriteria() != 0).MinimumOrDefault(r => r.CurrentMarginInPercent);
            if (worstSourceOutputCurrent != null)
            {
                bool passedCriteria = worstSourceOutputCurrent.IsPassMaxCurrentCriteria();
                NetworkResult networkResult = worstSourceOutputCurrent.GetOwnNetwork(simulator.SimulateResult.GetNetworkResults());

                this.AddObjectsLine("Voltage Source Current",
                    PrepareMarginInPercent(worstSourceOutputCurrent.CurrentMarginInPercent),
                    GetCommonPassFailItem(passedCriteria),
                    new Item(networkResult.Network.Name, new BoldTag(), new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, networkResult.Network)),
                    new Item(worstSourceOutputCurrent.ID));
            }
            // The same sources are searched again with a separate filter and key, so the
            // pin-current row may name a different source than the output-current row.
            SourceResult worstSourcePinCurrent = voltageSources.Where(x => x.GetMaxPinCurrentCriteria() != 0).MinimumOrDefault(r => r.PinCurrentMarginInPercent);
            if (worstSourcePinCurrent != null)
            {
                bool passedCriteria = worstSourcePinCurrent.IsPassMaxPinCurrentCriteria();
                NetworkResult networkResult = worstSourcePinCurrent.GetOwnNetwork(simulator.SimulateResult.GetNetworkResults());

                this.AddObjectsLine("Voltage Source Pin Current",
                    PrepareMarginInPercent(worstSourcePinCurrent.PinCurrentMarginInPercent),
                    GetCommonPassFailItem(passedCriteria),
                    new Item(networkResult.Network.Name, new BoldTag(), new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, networkResult.Network)),
                    new Item(worstSourcePinCurrent.ID));
            }

            // Linear VRM Power Dissipation
            List<LinearVRMSourceResult> linearVRMSources = new List<LinearVRMSourceResult>();
            // Linear VRM results are gathered separately because power dissipation is a limit of
            // that type only.
            foreach (NetworkResult netResult in simulator.SimulateResult.GetNetworkResults())
            {
                linearVRMSources.AddRange(netResult.GetAllResultsByTypes<LinearVRMSourceResult>());
            }
            // Only VRMs with a nonzero power dissipation limit are considered.
            LinearVRMSourceResult worstVRMPowerLoss = linearVRMSources.Where(x => x.MaxPowerDissipationCriteria != 0).MinimumOrDefault(r => r.PowerMarginInPercent);
            if (worstVRMPowerLoss != null)
            {
                bool passedCriteria = worstVRMPowerLoss.IsPassPowerDissipationCriteria();
                NetworkResult networkResult = worstVRMPowerLoss.GetOwnNetwork(simulator.SimulateResult.GetNetworkResults());

                this.AddObjectsLine("Linear VRM Power Dissipation",
                    PrepareMarginInPercent(worstVRMPowerLoss.PowerMarginInPercent),
                    GetCommonPassFailItem(passedCriteria),
                    new Item(networkResult.Network.Name, new BoldTag(), new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, networkResult.Network)),
                    worstVRMPowerLoss.ID);
            }

            // Series Element's current
            List<SeriesElementResult> seriesElements = new List<SeriesElementResult>();
            foreach (NetworkResult netResult in simulator.SimulateResult.GetNetworkResults())
            {
                // Series elements are collected across all networks, as the loads and sources are.
                seriesElements.AddRange(netResult.GetAllResultsByTypes<SeriesElementResult>().ToList());
            }
            // Elements with a zero maximum current criterion are excluded before the minimum is
            // taken.
            SeriesElementResult worstSeriesElementCurrent = seriesElements.Where(x => x.GetMaxCurrentCriteria() != 0).MinimumOrDefault(r => r.CurrentMarginInPercent);
            if (worstSeriesElementCurrent != null)
            {
                bool passedCriteria = worstSeriesElementCurrent.IsPassCritieria();
                NetworkResult networkResult = worstSeriesElementCurrent.GetOwnNetwork(simulator.SimulateResult.GetNetworkResults());

                this.AddObjectsLine(new Item("Series Element Current"),
                    PrepareMarginInPercent(worstSeriesElementCurrent.CurrentMarginInPercent),
                    GetCommonPassFailItem(passedCriteria),
                    new Item(networkResult.Network.Name, new BoldTag(), new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, networkResult.Network)),
                    worstSeriesElementCurrent.ID);
            }


            // Non-Via Current Density
            JsonResultChild worstPlaneCurrentDensity = simulator.SimulateResult.JsonResult.GetAllChildren(true, false).MinimumOrDefault(child =>
            {
                // The limit depends on the layer: internal layers use one setting and surface
                // layers use another.
                double criteria = child.IsInternalLayer(simulator) ? simulator.Settings.Conductors.InternalLayersMaxCurrentDensity : simulator.Settings.Conductors.SurfaceLayersMaxCurrentDensity;
                // A zero limit yields double.MaxValue, so such a child wins only if every child
                // has a zero limit; the check on the selected child's limit afterwards then keeps
                // that case out of the table.
                if (criteria == 0) return double.MaxValue;
                // Relative margin: with a limit of 10 and a peak density of 8 the key is (10 - 8)
                // / 10 = 0.2; a peak of 12 gives -0.2.
                return (criteria - child.CurrentDensityBounds.Max) / criteria;
            });
            if (worstPlaneCurrentDensity != null)
            {
                // The limit is worked out again for the chosen child, since the selector only
                // returned the element and not its key.
                double maxCurrentDensityCriteria = worstPlaneCurrentDensity.IsInternalLayer(simulator) ? simulator.Settings.Conductors.InternalLayersMaxCurrentDensity : simulator.Settings.Conductors.SurfaceLayersMaxCurrentDensity;

                // Skips the row when the selected child's limit is zero or effectively zero, which
                // also guards the division below.
                if (maxCurrentDensityCriteria > 1e-12)
                {
                    double delta = maxCurrentDensityCriteria - worstPlaneCurrentDensity.CurrentDensityBounds.Max;
                    // Reaching the limit exactly still counts as a pass.
                    bool passedCriteria = delta >= 0;
                    var networkItems = new Cell();
                    // A net can belong to several networks; each is added as its own linked item
                    // inside one cell.
                    foreach (var network in simulator.GetNetworksByNet(worstPlaneCurrentDensity.Net))
                    {
                        networkItems.AddItem(new Item(network.Name, new BoldTag(), new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, network)));
                    }

                    // This equals the key used to select the child, so the shown margin is the
                    // same value that was minimised.
                    double ratio = delta / maxCurrentDensityCriteria;
                    AddObjectsLine(new Item("Non-Via Current Density"),
                           new Item(PrepareMarginInPercent(ratio)),
                           GetCommonPassFailItem(passedCriteria),
                           networkItems,
                           new Item(worstPlaneCurrentDensity.Net));
                }
            }

            // Via's Drill Current
            ViaResult worstViaCurrentVM = simulator.SimulateResult.ViasResult.MinimumOrDefault(via =>
            {
                // The via size is converted to mils before it is used to look up the allowed drill
                // current.
                double vsCoordinate = EDP.Utils.CoordToMils(via.ViaSize);
                double maxDrillCurrentCriteria = simulator.Settings.Conductors.DrillMaxCurrentSettings.GetMaxAvailCurrentForDrill(vsCoordinate);
                // Vias whose size maps to a zero allowed current get double.MaxValue and lose to
                // any via with a real limit.
                if (maxDrillCurrentCriteria == 0) return double.MaxValue;
                // For example, an allowed 2 A and a measured 1.5 A give (2 - 1.5) / 2 = 0.25.
                return (maxDrillCurrentCriteria - via.Current) / maxDrillCurrentCriteria;
            });
            if (worstViaCurrentVM != null)
            {
                double vsCoordinate = EDP.Utils.CoordToMils(worstViaCurrentVM.ViaSize);
                // The limit is looked up again for the chosen via, as in the plating density
                // section below.
                double maxDrillCurrentCriteria = simulator.Settings.Conductors.DrillMaxCurrentSettings.GetMaxAvailCurrentForDrill(vsCoordinate);
                // A zero limit means no via had a usable limit, so no via row is written.
                if (maxDrillCurrentCriteria > 1e-12)
                {
                    double delta = maxDrillCurrentCriteria - worstViaCurrentVM.Current;
                    // A via carrying exactly its allowed current is reported as passing.
                    bool passedCriteria = delta >= 0;
                    var networkItems = new Cell();
                    foreach (var network in simulator.GetNetworksByNet(worstViaCurrentVM.Net))
                    {
                        networkItems.AddItem(new Item(network.Name, new BoldTag(), new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, network)));
                    }

                    // Same ratio as the selection key, so the reported margin matches the via that
                    // was picked.
                    double ratio = delta / maxDrillCurrentCriteria;
                    AddObjectsLine(new Item("Via Current"),
                           new Item(PrepareMarginInPercent(ratio)),
                           GetCommonPassFailItem(passedCriteria),
                           networkItems,
                           new Item(worstViaCurrentVM.Net));
                }
            }

            // Via's Plating Current Density
            ViaResult worstViaCurrentDensity = simulator.SimulateResult.ViasResult.MinimumOrDefault(via =>
                via.MaxCurrentDensityCriteria != 0 ? (via.MaxCurrentDensityCriteria - via.MaxCurrentDensity) / via.MaxCurrentDensityCriteria : double.MaxValue);
            // The selector gives zero-limit vias double.MaxValue, so one is chosen only when every
            // via has a zero limit; this check then drops the row.
            if (worstViaCurrentDensity != null && Math.Abs(worstViaCurrentDensity.MaxCurrentDensityCriteria) > 1e-12)
            {
                double maxCurrentDensityCriteria = worstViaCurrentDensity.MaxCurrentDensityCriteria;
                double maxCurrentDensity = worstViaCurrentDensity.MaxCurrentDensity;
                // A negative delta means the plating current density is above its limit.
                double delta = maxCurrentDensityCriteria - maxCurrentDensity;
                bool passedCriteria = delta >= 0;
                var networkItems = new Cell();
                foreach (var network in simulator.GetNetworksByNet(worstViaCurrentDensity.Net))
                {
                    networkItems.AddItem(new Item(network.Name, new BoldTag(), new HyperlinkTag(HyperlinksHelper.ReportPart.NetworkDetails_Network, network)));
                }
                // With a limit of 50 and a density of 60 the ratio is -0.2 and passedCriteria is
                // false.
                double ratio = Math.Abs(maxCurrentDensityCriteria) <= 1e-12 ? 0 : delta / maxCurrentDensityCriteria;

                // The last cell holds the via's net rather than an element ID, matching the other
                // net-based rows.
                AddObjectsLine(new Item("Via Current Density"),
                        new Item(PrepareMarginInPercent(ratio)),
                        GetCommonPassFailItem(passedCriteria),
                        networkItems,
                        new Item(worstViaCurrentDensity.Net));
            }
        }
    }
}
