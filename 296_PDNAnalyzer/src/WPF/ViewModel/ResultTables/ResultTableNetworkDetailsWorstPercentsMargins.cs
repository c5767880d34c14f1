/*
 * Builds the same worst-margin table as the absolute version, but ranks and reports each check by
 * its margin relative to the limit. Each check filters out results whose limit is zero, picks the
 * smallest relative margin with MinimumOrDefault, and adds a row through PrepareMarginInPercent
 * when an entry is picked. For the load, source, VRM and series element checks the relative values
 * come ready from the result objects. For the conductor and via checks they are computed here as
 * margin divided by limit. Because the ranking is relative, the entry picked for a row can differ
 * from the one in the absolute table.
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

    public class ResultTableNetworkDetailsWorstPercentsMargins : ResultTable
    {
        public ResultTableNetworkDetailsWorstPercentsMargins(SimulatorManager simulator, NetworkModel network, string tableId)
            : base(simulator, tableId)
        {
            Header = new Line("Margin Type (%)", "Percent", "Pass/Fail", "ID");

            var networkResult = simulator.SimulateResult.GetNetworkResult(network);

            var allLoad = networkResult.GetAllResultsByTypes<CurrentLoadResult>().Cast<LoadResult>().ToList();
            allLoad.AddRange(networkResult.GetAllResultsByTypes<ResistorLoadResult>().Cast<LoadResult>().ToList());
            // Selection uses MarginVolatageInPercent, so the load shown can differ from the one
            // with the smallest absolute voltage margin. Pass/fail still comes from the load's
            // criteria check.
            var loadPoint = allLoad.Where(x => x.GetMinVoltage() != 0 || x.GetMaxVoltage() != 0).MinimumOrDefault(r => r.MarginVolatageInPercent);
            if (loadPoint != null)
            {
                bool pass = loadPoint.IsPassCritieria();
                AddObjectsLine("Load Voltage", PrepareMarginInPercent(loadPoint.MarginVolatageInPercent), GetCommonPassFailItem(pass), new Item(loadPoint.ID));
            }

            var allVSource = networkResult.GetAllResultsByTypes<SourceResult>();
            var vSourcePoint = allVSource.Where(x => x.GetMaxCurrentCriteria() != 0).MinimumOrDefault(r => r.CurrentMarginInPercent);
            if (vSourcePoint != null)
            {
                bool pass = vSourcePoint.IsPassMaxCurrentCriteria();
                AddObjectsLine("Voltage Source Current", PrepareMarginInPercent(vSourcePoint.CurrentMarginInPercent), GetCommonPassFailItem(pass), new Item(vSourcePoint.ID));
            }

            // Pin current uses its own criterion filter and relative margin, separately from the
            // source current row above.
            var vSourcepinPoint = allVSource.Where(x => x.GetMaxPinCurrentCriteria() != 0).MinimumOrDefault(r => r.PinCurrentMarginInPercent);
            if (vSourcepinPoint != null)
            {
                bool pass = vSourcepinPoint.IsPassMaxPinCurrentCriteria();
                AddObjectsLine("Voltage Source Pin Current", PrepareMarginInPercent(vSourcepinPoint.PinCurrentMarginInPercent), GetCommonPassFailItem(pass), new Item(vSourcepinPoint.ID));
            }

            var allLinVRMSource = networkResult.GetAllResultsByTypes<LinearVRMSourceResult>();
            var linVRMPoint = allLinVRMSource.Where(x => x.MaxPowerDissipationCriteria != 0).MinimumOrDefault(r => r.PowerMarginInPercent);
            if (linVRMPoint != null)
            {
                bool pass = linVRMPoint.IsPassPowerDissipationCriteria();
                AddObjectsLine("Linear VRM Power Dissipation", PrepareMarginInPercent(linVRMPoint.PowerMarginInPercent), GetCommonPassFailItem(pass), linVRMPoint.ID);
            }

            var seriesElementSource = networkResult.GetAllResultsByTypes<SeriesElementResult>();
            // Series elements with a zero current criterion are dropped; pass/fail comes from the
            // element's criteria check, not from the shown ratio.
            var seriesElementPoint = seriesElementSource.Where(x => x.GetMaxCurrentCriteria() != 0).MinimumOrDefault(r => r.CurrentMarginInPercent);
            if (seriesElementPoint != null)
            {
                bool pass = seriesElementPoint.IsPassCritieria();
                AddObjectsLine(new Item("Series Element Current"), PrepareMarginInPercent(seriesElementPoint.CurrentMarginInPercent), GetCommonPassFailItem(pass), seriesElementPoint.ID);
            }

            var jsonNetworkModel = simulator.SimulateResult.JsonResult.GetAllChildrenByNetwork(network, true, false);
            // Each child is ranked by (limit - peak density) / limit. For example, limit 10 with
            // peak 9 gives 0.1 and limit 2 with peak 1.5 gives 0.25, so the first child is picked
            // even though its absolute margin of 1 exceeds 0.5. A zero limit ranks last and also
            // avoids dividing by zero.
            var worstChild = jsonNetworkModel.MinimumOrDefault(
                child =>
                {
                    var maxAllowedValue = child.IsInternalLayer(simulator) ? simulator.Settings.Conductors.InternalLayersMaxCurrentDensity
                        : simulator.Settings.Conductors.SurfaceLayersMaxCurrentDensity;
                    //negative means the measured is higher than the allowed - fail.
                    return maxAllowedValue == 0 ? double.MaxValue : (maxAllowedValue - child.CurrentDensityBounds.Max) / maxAllowedValue;
                });
            if (worstChild != null)
            {
                var maxAllowedValue = worstChild.IsInternalLayer(simulator) ? simulator.Settings.Conductors.InternalLayersMaxCurrentDensity
                       : simulator.Settings.Conductors.SurfaceLayersMaxCurrentDensity;
                // If the picked child's limit is not above 1e-12, no row is added; this also
                // guards the division below.
                if (maxAllowedValue > 1e-12)
                {
                    double maxMarginValue = maxAllowedValue - worstChild.CurrentDensityBounds.Max;
                    bool pass = maxMarginValue >= 0;
                    // The value passed on is a fraction of the limit, for example a margin of -2
                    // over a limit of 10 gives -0.2. Pass is judged on the sign of the absolute
                    // margin.
                    var inPercent = maxMarginValue / maxAllowedValue;
                    AddObjectsLine(new Item("Non-Via Current Density"), new Item(PrepareMarginInPercent(inPercent))
                            , GetCommonPassFailItem(pass), new Item(worstChild.Net));
                }
            }


            var viaResults = simulator.SimulateResult.FindViaResultsForNetwork(network);
            // Via current is ranked as (drill limit - current) / drill limit, with vias whose
            // drill limit is zero ranked last.
            var minCurrentVia = viaResults.MinimumOrDefault(via =>
            {
                var viaSize = EDP.Utils.CoordToMils(via.ViaSize);
                var maxCurrent = simulator.Settings.Conductors.DrillMaxCurrentSettings.GetMaxAvailCurrentForDrill(viaSize);
                //negative means the measured is higher than the allowed - fail.
                return maxCurrent == 0 ? double.MaxValue : (maxCurrent - via.Current) / maxCurrent;
            });
            if (minCurrentVia != null)
            {
                var viaSize = EDP.Utils.CoordToMils(minCurrentVia.ViaSize);
                var maxCurrent = simulator.Settings.Conductors.DrillMaxCurrentSettings.GetMaxAvailCurrentForDrill(viaSize);
                if (maxCurrent > 1e-12)
                {
                    double maxMargin = maxCurrent - minCurrentVia.Current;
                    bool pass = maxMargin >= 0;
                    // Same ratio as in the selector, recomputed for the picked via and guarded by
                    // the 1e-12 check above.
                    var inPercent = maxMargin / maxCurrent;
                    AddObjectsLine(new Item("Via Current"), new Item(PrepareMarginInPercent(inPercent))
                            , GetCommonPassFailItem(pass), new Item(minCurrentVia.Net));
                }
            }

            // Ranking divides each via's density margin, held in viaMaxAllowedCurrent, by that
            // via's own criterion. A zero criterion ranks last.
            var maxCurrentDenVia = viaResults.MinimumOrDefault(via =>
            {
                var viaMaxAllowedCurrent = via.MaxCurrentDensityCriteria - via.MaxCurrentDensity;
                return via.MaxCurrentDensityCriteria == 0 ? double.MaxValue : viaMaxAllowedCurrent / via.MaxCurrentDensityCriteria;
            });
            // As in the absolute table, the displayed ratio and the pass flag use the global via
            // density limit rather than the per-via criterion. The nonzero check keeps margin /
            // maxAllowed from dividing by zero.
            if (maxCurrentDenVia is not null && Math.Abs(simulator.Settings.Conductors.ViaMaxCurrentDensity) > 1e-12)
            {
                var maxAllowed = simulator.Settings.Conductors.ViaMaxCurrentDensity;
                var measured = maxCurrentDenVia.MaxCurrentDensity;
                var margin = maxAllowed - measured;
                var pass = margin >= 0;
                AddObjectsLine(new Item("Via Current Density"), new Item(PrepareMarginInPercent(margin / maxAllowed))
                            , GetCommonPassFailItem(pass), new Item(maxCurrentDenVia.Net));
            }
        }
    }
}
