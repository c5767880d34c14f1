/*
 * Builds a four-column table holding the single worst margin of each check type for one power
 * network, taken from the simulation results. The constructor runs a fixed series of checks: load
 * voltage, voltage source current, source pin current, linear VRM power dissipation, series
 * element current, non-via conductor current density, via current and via current density. Each
 * check first drops results whose limit is zero and then picks the entry with the smallest margin
 * through MinimumOrDefault. It adds a row only when an entry is picked, so rows keep the order of
 * the checks and a check with no candidate leaves no row.
 */
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.Common;
using PDNAnalyzer.Source_Code;
using System;
using System.Collections.Generic;
using System.Linq;
using PDNA.DataModel.ResultDataModel;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{

    public class ResultTableNetworkDetailsWorstMargins : ResultTable
    {
        public ResultTableNetworkDetailsWorstMargins(SimulatorManager simulator, NetworkModel network, string tableId)
            : base(simulator, tableId)
        {
            Header = new Line("Margin Type", "Absolute", "Pass/Fail", "ID");

            var networkResult = simulator.SimulateResult.GetNetworkResult(network);

            // Current-load and resistor-load results are merged as LoadResult so that one minimum
            // is taken across both kinds.
            var allLoad = networkResult.GetAllResultsByTypes<CurrentLoadResult>().Cast<LoadResult>().ToList();
            allLoad.AddRange(networkResult.GetAllResultsByTypes<ResistorLoadResult>().Cast<LoadResult>().ToList());
            // Only loads with a nonzero minimum or maximum voltage bound take part. The row's
            // pass/fail comes from the load's own criteria check, not from the sign of
            // MarginVoltage.
            var loadPoint = allLoad.Where(x => x.GetMinVoltage() != 0 || x.GetMaxVoltage() != 0).MinimumOrDefault(r => r.MarginVoltage);
            if (loadPoint != null)
            {
                bool pass = loadPoint.IsPassCritieria();
                AddObjectsLine("Load Voltage (V)", StringUtils.DoubleToEngineerString(loadPoint.MarginVoltage, DefaultSignificantCount), GetCommonPassFailItem(pass), new Item(loadPoint.ID));
            }

            // The same source list feeds both the source current row and the source pin current
            // row, and each of them is filtered by its own criterion.
            var allVSource = networkResult.GetAllResultsByTypes<SourceResult>();
            var vsourcePoint = allVSource.Where(x => x.GetMaxCurrentCriteria() != 0).MinimumOrDefault(r => r.CurrentMargin);
            if (vsourcePoint != null)
            {
                bool pass = vsourcePoint.IsPassMaxCurrentCriteria();
                AddObjectsLine("Voltage Source Current (A)", StringUtils.DoubleToEngineerString(vsourcePoint.CurrentMargin, DefaultSignificantCount), GetCommonPassFailItem(pass), new Item(vsourcePoint.ID));
            }

            var vsourcepinPoint = allVSource.Where(x => x.GetMaxPinCurrentCriteria() != 0).MinimumOrDefault(r => r.PinCurrentMargin);
            if (vsourcepinPoint != null)
            {
                bool pass = vsourcepinPoint.IsPassMaxPinCurrentCriteria();
                AddObjectsLine("Voltage Source Pin Current (A)", StringUtils.DoubleToEngineerString(vsourcepinPoint.PinCurrentMargin, DefaultSignificantCount), GetCommonPassFailItem(pass), new Item(vsourcepinPoint.ID));
            }

            var allLinVRMSource = networkResult.GetAllResultsByTypes<LinearVRMSourceResult>();
            // Linear VRM sources with a zero power dissipation limit are skipped before the
            // smallest PowerMargin is taken.
            var linVRMPoint = allLinVRMSource.Where(x => x.MaxPowerDissipationCriteria != 0).MinimumOrDefault(r => r.PowerMargin);
            if (linVRMPoint != null)
            {
                bool pass = linVRMPoint.IsPassPowerDissipationCriteria();
                AddObjectsLine("Linear VRM Power Dissipation (W)", StringUtils.DoubleToEngineerString(linVRMPoint.PowerMargin, DefaultSignificantCount), GetCommonPassFailItem(pass), linVRMPoint.ID);
            }

            var seriesElementSource = networkResult.GetAllResultsByTypes<SeriesElementResult>();
            var seriesElementPoint = seriesElementSource.Where(x => x.GetMaxCurrentCriteria() != 0).MinimumOrDefault(r => r.CurrentMargin);
            if (seriesElementPoint != null)
            {
                bool pass = seriesElementPoint.IsPassCritieria();
                AddObjectsLine(new Item("Series Element Current (A)"), StringUtils.DoubleToEngineerString(seriesElementPoint.CurrentMargin, DefaultSignificantCount), GetCommonPassFailItem(pass), seriesElementPoint.ID);
            }

            var jsonNetworkModel = simulator.SimulateResult.JsonResult.GetAllChildrenByNetwork(network, true, false);
            // Conductor children are ranked by limit minus peak current density, where the limit
            // depends on whether the child is on an internal or a surface layer. A zero limit maps
            // to double.MaxValue so that unlimited children rank last. For example, limit 10 and
            // peak 12 give -2, which outranks any positive margin.
            var worstChild = jsonNetworkModel.MinimumOrDefault(
                child =>
                {
                    var maxAllowedValue = child.IsInternalLayer(simulator) ? simulator.Settings.Conductors.InternalLayersMaxCurrentDensity
                        : simulator.Settings.Conductors.SurfaceLayersMaxCurrentDensity;
                    //negative means the measured is higher than the allowed - fail.
                    return maxAllowedValue == 0 ? double.MaxValue : maxAllowedValue - child.CurrentDensityBounds.Max;
                });
            if (worstChild != null)
            {
                // The limit is looked up again because the selector's value is not returned. If
                // even the worst child has a limit at or below 1e-12, every candidate was
                // unlimited and no row is added.
                var maxAllowedValue = worstChild.IsInternalLayer(simulator) ? simulator.Settings.Conductors.InternalLayersMaxCurrentDensity
                       : simulator.Settings.Conductors.SurfaceLayersMaxCurrentDensity;
                if (maxAllowedValue > 1e-12)
                {
                    double maxMarginValue = maxAllowedValue - worstChild.CurrentDensityBounds.Max;
                    // A margin of exactly zero still passes. The margin is computed in system
                    // units and converted to display units only for the shown text.
                    bool pass = maxMarginValue >= 0;
                    AddObjectsLine(new Item("Non-Via Current Density (" + simulator.Settings.Visualisation.GetCurrentDensityUnitString() + ")"), new Item(StringUtils.DoubleToEngineerString(simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(maxMarginValue), DefaultSignificantCount))
                            , GetCommonPassFailItem(pass), new Item(worstChild.Net));
                }
            }


            var viaResults = simulator.SimulateResult.FindViaResultsForNetwork(network);
            // Each via's current limit depends on its drill size, which is converted to mils and
            // looked up in the drill current settings. Vias with a zero limit rank last, as with
            // the conductors above.
            var minCurrentVia = viaResults.MinimumOrDefault(via =>
            {
                var viaSize = EDP.Utils.CoordToMils(via.ViaSize);
                var maxCurrent = simulator.Settings.Conductors.DrillMaxCurrentSettings.GetMaxAvailCurrentForDrill(viaSize);
                //negative means the measured is higher than the allowed - fail.
                return maxCurrent == 0 ? double.MaxValue : maxCurrent - via.Current;
            });
            if (minCurrentVia != null)
            {
                var viaSize = EDP.Utils.CoordToMils(minCurrentVia.ViaSize);
                var maxCurrent = simulator.Settings.Conductors.DrillMaxCurrentSettings.GetMaxAvailCurrentForDrill(viaSize);
                // No row is added when the picked via's drill has no usable limit; a margin of
                // zero still passes.
                if (maxCurrent > 1e-12)
                {
                    double maxMargin = maxCurrent - minCurrentVia.Current;
                    bool pass = maxMargin >= 0;
                    AddObjectsLine(new Item("Via Current (A)"), new Item(StringUtils.DoubleToEngineerString(maxMargin, DefaultSignificantCount))
                            , GetCommonPassFailItem(pass), new Item(minCurrentVia.Net));
                }
            }

            // Vias are ranked by their own MaxCurrentDensityCriteria minus their peak density, and
            // vias with a zero criterion rank last.
            var maxCurrentDenVia = viaResults.MinimumOrDefault(via => via.MaxCurrentDensityCriteria == 0 ? double.MaxValue : via.MaxCurrentDensityCriteria - via.MaxCurrentDensity);
            // The row needs a nonzero global via density limit. The shown margin and the pass flag
            // use that setting and the picked via's peak density, not the per-via criterion used
            // for ranking.
            if (maxCurrentDenVia is not null && Math.Abs(simulator.Settings.Conductors.ViaMaxCurrentDensity) > 1e-12)
            {
                var maxAllowed = simulator.Settings.Conductors.ViaMaxCurrentDensity;
                var measured = maxCurrentDenVia.MaxCurrentDensity;
                var margin = maxAllowed - measured;
                var pass = margin >= 0;
                AddObjectsLine(new Item("Via Current Density (" + simulator.Settings.Visualisation.GetCurrentDensityUnitString() + ")"), new Item(StringUtils.DoubleToEngineerString(simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(margin), DefaultSignificantCount))
                            , GetCommonPassFailItem(pass), new Item(maxCurrentDenVia.Net));
            }
        }
    }
}
