/*
 * Builds margin reports for one power network from a document's simulation results and settings.
 * It lists vias that break either of their two limits, and for each power or ground net the
 * non-via mesh cell that exceeds its density limit by the largest relative amount. It also gives a
 * worst-margin summary with one row per category. GetWorstMarginsInfo calls eight private helpers
 * in a fixed order and yields only those that return a row, so report rows keep that order. The
 * public methods are lazy iterators: nothing is read until the result is enumerated, and each
 * enumeration reads the document again. Three small Extract helpers map a component pin result to
 * one limit or measured value by its runtime type.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using PDNA.Simulation.Contracts.Parameters;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using PDNAnalyzer.Contracts.DataModel.Simulator;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.DocumentObjects;
using PDNAnalyzer.DataModel.Enums;
using PDNAnalyzer.DataModel.Export.ByLayer;
using PDNAnalyzer.DataModel.Export.BySection;
using PDNAnalyzer.DataModel.Reporting;
using PDNAnalyzer.DataModel.SimulationResults;
using PDNAnalyzer.DataModel.UI;
using PDNAnalyzer.Extensions;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.UI.Helpers;
using PDNAnalyzer.UI.Services;
using PDNAnalyzer.UI.Services.Interfaces;
using PDNAnalyzer.UI.ViewModels.NetWorkNavigation.NodeViewModels.DataModels;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        /// <summary>
        /// Returns the max-current criterion of the component behind a pin result. Switch arms are
        /// tested top to bottom, so a result that implements several of these interfaces takes the
        /// first matching arm. Any other result type gives null.
        /// </summary>
        private double? ExtractIOut(IComponentPinResultDataModel componentPinResult) => componentPinResult switch
        {
            IVoltageSourceResultDataModel voltageSourceResultDataModel => voltageSourceResultDataModel.VoltageSource.MaxCurrentCriteria,
            ILinearVRMLoadResultDataModel linearVrmLoadResultDataModel => linearVrmLoadResultDataModel.LinearVRM.MaxCurrentCriteria,
            ILinearVRMSourceResultDataModel linearVrmSourceResultDataModel => linearVrmSourceResultDataModel.LinearVRM.MaxCurrentCriteria,
            ISwitchedModeSenseVRMLoadResultDataModel switchedModeSenseVrmLoadResultDataModel => switchedModeSenseVrmLoadResultDataModel.SwitchedModeSenseVRM.MaxCurrentCriteria,
            ISwitchedModeVRMLoadResultDataModel switchedModeVrmLoadResultDataModel => switchedModeVrmLoadResultDataModel.SwitchedModeVRM.MaxCurrentCriteria,
            ISeriesElementResultDataModel seriesElementResultDataModel => seriesElementResultDataModel.SeriesElement.MaxCurrentCriteria,
            _ => null
        };

        /// <summary>
        /// Only linear VRM load and source results carry a power-dissipation criterion here. Every
        /// other result type gives null.
        /// </summary>
        private double? ExtractPDMax(IComponentPinResultDataModel componentPinResult) => componentPinResult switch
        {
            ILinearVRMLoadResultDataModel linearVrmLoadResultDataModel => linearVrmLoadResultDataModel.LinearVRM.MaxPowerDissipationCriteria,
            ILinearVRMSourceResultDataModel linearVrmSourceResultDataModel => linearVrmSourceResultDataModel.LinearVRM.MaxPowerDissipationCriteria,
            _ => null
        };

        /// <summary>
        /// The value's meaning depends on the type. Voltage sources and linear VRM loads give their
        /// measured ActualMaxPinCurrent. Switched-mode VRM loads give their power-pins current
        /// criterion, and series elements give their max current criterion. Linear VRM source
        /// results fall through to null.
        /// </summary>
        private double? ExtractPinCurrentMax(IComponentPinResultDataModel componentPinResult) => componentPinResult switch
        {
            IVoltageSourceResultDataModel voltageSourceResultDataModel => voltageSourceResultDataModel.ActualMaxPinCurrent,
            ILinearVRMLoadResultDataModel linearVrmLoadResultDataModel => linearVrmLoadResultDataModel.ActualMaxPinCurrent,
            ISwitchedModeSenseVRMLoadResultDataModel switchedModeSenseVrmLoadResultDataModel => switchedModeSenseVrmLoadResultDataModel.SwitchedModeSenseVRM.MaxPowerPinsCurrentCriteria,
            ISwitchedModeVRMLoadResultDataModel switchedModeVrmLoadResultDataModel => switchedModeVrmLoadResultDataModel.SwitchedModeVRM.MaxPowerPinsCurrentCriteria,
            ISeriesElementResultDataModel seriesElementResultDataModel => seriesElementResultDataModel.SeriesElement.MaxCurrentCriteria,
            _ => null
        };

        /// <summary>
        /// Lazily yields one row for each via on the network that fails the current check, the
        /// current-density check, or both.
        /// </summary>
        public IEnumerable<IFailedViaSummary> GetFailedViaSummaryInfo(IPDNADocument document, INetworkDataModel networkDataModel)
        {
            var viaResultList = document.SimulationResults.GetViaResultsByNetwork(networkDataModel);
            // The display unit is read once and stamped on every row.
            var currentDensityUnit = document.VisualisationSettings.CurrentDensityUnit;

            foreach (var viaResult in viaResultList)
            {
                // The current limit depends on the via's drill size, so vias on one net can have
                // different limits. A limit of 0 counts as unset and the current test passes; for
                // example, limit 2 A and current 2.5 A fails.
                var maxCurrent = GetMaxAvailableCurrentForDrill(document.SimulationSettings, viaResult.ViaSize);

                var testCurrent = maxCurrent == 0 || maxCurrent >= viaResult.Current;

                var maxCurrentDensity = document.SimulationSettings.ViaMaxCurrentDensity;

                // A density limit at or below double.Epsilon counts as unset, so every via passes
                // this test when no limit is configured.
                var testCurrentDensity = maxCurrentDensity <= double.Epsilon || maxCurrentDensity >= viaResult.MaxCurrentDensity;

                // A via is yielded if either test fails. Both limits, both actual values and both
                // margins are filled in, so the row shows which check failed.
                if (!testCurrent || !testCurrentDensity)
                {
                    // Each margin is computed by PrepareMarginInPercent from limit and actual
                    // value. The drill diameter is converted from mils for display, and the
                    // location uses the coordinate formatter rather than the mils formatter used
                    // for mesh rows.
                    yield return new FailedViaSummary
                    {
                        Net = viaResult.Net,
                        Location = LocationInCoordsToString(viaResult.LocationX, viaResult.LocationY),
                        DrillDiameter = ConvertSizeFromMilsToDisplay(viaResult.ViaSize),
                        MaxCurrent = maxCurrent,
                        ActualCurrent = viaResult.Current,
                        MarginPercent1 = ReportingHelper.PrepareMarginInPercent(maxCurrent, viaResult.Current),
                        MaxCurrentDensity = maxCurrentDensity,
                        ActualCurrentDensity = viaResult.MaxCurrentDensity,
                        MarginPercent2 = ReportingHelper.PrepareMarginInPercent(maxCurrentDensity, viaResult.MaxCurrentDensity),
                        CurrentDensityUnit = currentDensityUnit,
                    };
                }
            }
        }

        /// <summary>
        /// Yields at most one row per power or ground net: the layer whose worst mesh cell exceeds
        /// its density limit by the largest fraction of that limit.
        /// </summary>
        public IEnumerable<IExcessiveNonViaCurrentDensity> GetExcessiveNonViaCurrentDensityInfo(IPDNADocument document, INetworkDataModel networkDataModel)
        {
            var currentDensityUnit = document.VisualisationSettings.CurrentDensityUnit;

            // Union drops duplicates, so a net listed as both power and ground is reported once.
            foreach (var net in networkDataModel.PowerNets.Union(networkDataModel.GroundNets))
            {
                ILayerDataModel? maxLayer = null;

                // Starts at MaxValue so the first exceeding layer is always taken. Every margin
                // compared here is negative, because only exceeding cells reach the comparison.
                double maxMeshCellDensityMargin = double.MaxValue;

                double actualVertexPointX = 0d;

                double actualVertexPointY = 0d;

                double maxDensity = 0d;

                double actualMaxDensity = 0d;

                foreach (var layer in document.SimulationResults.Layers)
                {
                    // Synthetic layers are excluded from the search.
                    if (layer.IsSynthetic)
                    {
                        continue;
                    }

                    // worstVertexIndex identifies the vertex of the worst cell and is used below
                    // to report its X and Y position.
                    var worst = document.SimulationResults.MeshResults
                        .GetAllChildren(net, layer)
                        .FindChildWithMaxCurrentDensity(out int worstVertexIndex);

                    if (worst != null)
                    {
                        // Internal layers use the internal limit. Any other layer, including one
                        // with no LayerInfo, uses the surface limit.
                        var maxCurrentDensity = worst!.LayerInfo != null && worst.LayerInfo.IsInternalLayer ?
                            document.SimulationSettings.InternalLayersMaxCurrentDensity :
                            document.SimulationSettings.SurfaceLayersMaxCurrentDensity;

                        // Only cells that actually exceed their limit are considered. A limit
                        // below 1e-12 is treated as unset, which also keeps the division below
                        // from dividing by zero.
                        if (maxCurrentDensity >= 1e-12 && maxCurrentDensity < worst.CurrentDensityBounds.Max)
                        {
                            // Relative margin as a negative fraction. For example, limit 10 and
                            // actual 15 give -0.5, and limit 20 and actual 25 give -0.25.
                            var meshCellDensityMargin = (maxCurrentDensity - worst.CurrentDensityBounds.Max) / maxCurrentDensity;

                            // A lower margin replaces the current pick. In the example, -0.5 is
                            // kept over -0.25, and on an exact tie the later layer wins because of
                            // >=.
                            if (maxMeshCellDensityMargin >= meshCellDensityMargin)
                            {
                                maxDensity = maxCurrentDensity;

                                actualMaxDensity = worst.CurrentDensityBounds.Max;

                                maxLayer = layer;

                                maxMeshCellDensityMargin = meshCellDensityMargin;

                                // Index 0 and 1 of a vertex are read as its X and Y coordinates.
                                actualVertexPointX = worst.Vertices[worstVertexIndex][0];

                                actualVertexPointY = worst.Vertices[worstVertexIndex][1];
                            }
                        }
                    }
                }

                // A null layer means no layer exceeded its limit for this net, so the net gets no
                // row.
                if (maxLayer != null)
                {
                    // Location is formatted with the mils formatter, unlike via rows.
                    yield return new ExcessiveNonViaCurrentDensity
                    {
                        Net = net.Name,
                        Layer = maxLayer.DisplayName,
                        Location = LocationInMilsToString(actualVertexPointX, actualVertexPointY),
                        MaxCurrentDensity = maxDensity,
                        ActualCurrentDensity = actualMaxDensity,
                        MarginPercent = ReportingHelper.PrepareMarginInPercent(maxDensity, actualMaxDensity),
                        CurrentDensityUnit = currentDensityUnit
                    };
                }
            }
        }

        /// <summary>
        /// Yields up to eight summary rows in a fixed order. inPercent selects percentage-only rows
        /// instead of absolute values, which some helpers append with a percentage.
        /// </summary>
        public IEnumerable<IWorstMargins> GetWorstMarginsInfo(IPDNADocument document, INetworkDataModel networkDataModel, bool inPercent)
        {
            var networkResult = document.SimulationResults.GetNetworkResult(networkDataModel);

            // A network with no result yields an empty sequence.
            if (networkResult == null)
            {
                yield break;
            }

            // Each helper returns null when its category has nothing measurable, and that row is
            // then skipped. The yield order below is the row order seen by callers.
            var loadVoltageMargin = GetLoadVoltageMargins(networkResult, inPercent);

            if (loadVoltageMargin != null)
            {
                yield return loadVoltageMargin;
            }

            var voltageSourceMarginsInfo = GetVoltageSourceCurrentMargins(networkResult, inPercent);

            if (voltageSourceMarginsInfo != null)
            {
                yield return voltageSourceMarginsInfo;
            }

            var voltageSourceCurrentMarginsInfo = GetVoltageSourcePinCurrentMargins(networkResult, inPercent);

            if (voltageSourceCurrentMarginsInfo != null)
            {
                yield return voltageSourceCurrentMarginsInfo;
            }

            var linearVrmPowerDissipationMarginsInfo = GetLinearVrmPowerDissipationMargins(networkResult, inPercent);

            if (linearVrmPowerDissipationMarginsInfo != null)
            {
                yield return linearVrmPowerDissipationMarginsInfo;
            }

            var seriesElementCurrentMarginsInfo = GetSeriesElementCurrentMargins(networkResult, inPercent);

            if (seriesElementCurrentMarginsInfo != null)
            {
                yield return seriesElementCurrentMarginsInfo;
            }

            var nonViaCurrentDensityMarginsInfo = GetNonViaCurrentDensityMargins(document, networkDataModel, inPercent);

            if (nonViaCurrentDensityMarginsInfo != null)
            {
                yield return nonViaCurrentDensityMarginsInfo;
            }

            var viaCurrentMarginsInfo = GetViaCurrentMargins(document, networkDataModel, inPercent);

            if (viaCurrentMarginsInfo != null)
            {
                yield return viaCurrentMarginsInfo;
            }

            var viaCurrentDensityMarginsInfo = GetViaCurrentDensityMargins(document, networkDataModel, inPercent);

            if (viaCurrentDensityMarginsInfo != null)
            {
                yield return viaCurrentDensityMarginsInfo;
            }
        }

        /// <summary>
        /// Merges current-load and resistor-load results, drops loads whose MinVoltage and
        /// MaxVoltage are both zero, and picks the lowest MarginVoltageInPercent. The array is
        /// built eagerly before ranking.
        /// </summary>
        private IWorstMargins? GetLoadVoltageMargins(INetworkResultDataModel networkResult, bool inPercent)
        {
            var worst = ReportingHelper.MinimumOrDefault(
                networkResult.ComponentPinResults
                    .OfType<ICurrentLoadResultDataModel>().Cast<ILoadResultDataModel>()
                    .Union(networkResult.ComponentPinResults
                        .OfType<IResistorLoadResultDataModel>().Cast<ILoadResultDataModel>())
                    .Where(loadResultDataModel => loadResultDataModel.MinVoltage != 0 || loadResultDataModel.MaxVoltage != 0)
                    .ToArray(), loadResultDataModel => loadResultDataModel.MarginVoltageInPercent);

            // A null pick means no load qualified, so there is no row.
            if (worst == null)
            {
                return null;
            }

            // Pass/fail comes from the stored IsPassCriteria of the chosen load, not from the sign
            // of the margin.
            var passed = ReportingHelper.IsPassedToString(worst.IsPassCriteria);

            if (inPercent)
            {
                return new WorstPercentMargins
                {
                    MarginType = "Load Voltage",
                    Value = ReportingHelper.PrepareMarginInPercent(worst.MarginVoltageInPercent),
                    Passed = passed
                };
            }
            else
            {
                // The absolute row shows the volt margin followed by its percentage in
                // parentheses.
                return new WorstMargins
                {
                    MarginType = "Load Voltage (V)",
                    Value = StringHelper.DoubleToEngineerString(worst.MarginVoltage, ReportingHelper.DefaultSignificantCount) + " (" + ReportingHelper.PrepareMarginInPercent(worst.MarginVoltageInPercent) + ")",
                    Passed = passed
                };
            }
        }

        /// <summary>
        /// Sources with a zero MaxCurrentCriteria are excluded as having no limit. The one with the
        /// lowest CurrentMarginInPercent is reported.
        /// </summary>
        private IWorstMargins? GetVoltageSourceCurrentMargins(INetworkResultDataModel networkResult, bool inPercent)
        {
            var worst = ReportingHelper.MinimumOrDefault(networkResult.ComponentPinResults.OfType<ISourceResultDataModel>().Where(sourceResult => sourceResult.MaxCurrentCriteria != 0), sourceResult => sourceResult.CurrentMarginInPercent);

            if (worst == null)
            {
                return null;
            }

            var passed = ReportingHelper.IsPassedToString(worst.IsPassCriteria);

            if (inPercent)
            {
                return new WorstPercentMargins
                {
                    MarginType = "Voltage Source Current",
                    Value = ReportingHelper.PrepareMarginInPercent(worst.CurrentMarginInPercent),
                    Passed = passed
                };
            }
            else
            {
                return new WorstMargins
                {
                    MarginType = "Voltage Source Current (A)",
                    Value = StringHelper.DoubleToEngineerString(worst.CurrentMargin, ReportingHelper.DefaultSignificantCount) + " (" + ReportingHelper.PrepareMarginInPercent(worst.CurrentMarginInPercent) + ")",
                    Passed = passed
                };
            }
        }

        /// <summary>
        /// Same ranking as the source current row, but filtered on MaxPinCurrentCriteria and ranked
        /// by PinCurrentMarginInPercent.
        /// </summary>
        private IWorstMargins? GetVoltageSourcePinCurrentMargins(INetworkResultDataModel networkResult, bool inPercent)
        {
            var worst = ReportingHelper.MinimumOrDefault(networkResult.ComponentPinResults.OfType<ISourceResultDataModel>().Where(sourceResult => sourceResult.MaxPinCurrentCriteria != 0), sourceResult => sourceResult.PinCurrentMarginInPercent);

            if (worst == null)
            {
                return null;
            }

            var passed = ReportingHelper.IsPassedToString(worst.IsPassCriteria);

            if (inPercent)
            {
                return new WorstPercentMargins
                {
                    MarginType = "Voltage Source Pin Current",
                    Value = ReportingHelper.PrepareMarginInPercent(worst.PinCurrentMarginInPercent),
                    Passed = passed
                };
            }
            else
            {
                return new WorstMargins
                {
                    MarginType = "Voltage Source Pin Current (A)",
                    Value = StringHelper.DoubleToEngineerString(worst.PinCurrentMargin, ReportingHelper.DefaultSignificantCount) + " (" + ReportingHelper.PrepareMarginInPercent(worst.PinCurrentMarginInPercent) + ")",
                    Passed = passed
                };
            }
        }

        /// <summary>
        /// Only linear VRM source results with a non-zero dissipation limit are ranked, by
        /// PowerMarginInPercent. The absolute row shows watts with no percentage suffix.
        /// </summary>
        private IWorstMargins? GetLinearVrmPowerDissipationMargins(INetworkResultDataModel networkResult, bool inPercent)
        {
            var worst = ReportingHelper.MinimumOrDefault(networkResult.ComponentPinResults.OfType<ILinearVRMSourceResultDataModel>().Where(sourceResult => sourceResult.MaxPowerDissipationCriteria != 0), sourceResult => sourceResult.PowerMarginInPercent);

            if (worst == null)
            {
                return null;
            }

            var passed = ReportingHelper.IsPassedToString(worst.IsPassCriteria);

            if (inPercent)
            {
                return new WorstPercentMargins
                {
                    MarginType = "Linear VRM Power Dissipation",
                    Value = ReportingHelper.PrepareMarginInPercent(worst.PowerMarginInPercent),
                    Passed = passed
                };
            }
            else
            {
                return new WorstMargins
                {
                    MarginType = "Linear VRM Power Dissipation (W)",
                    Value = StringHelper.DoubleToEngineerString(worst.PowerMargin, ReportingHelper.DefaultSignificantCount),
                    Passed = passed
                };
            }
        }

        /// <summary>
        /// Series elements with a non-zero current limit, ranked by CurrentMarginInPercent. The
        /// absolute row has no percentage suffix.
        /// </summary>
        private IWorstMargins? GetSeriesElementCurrentMargins(INetworkResultDataModel networkResult, bool inPercent)
        {
            var worst = ReportingHelper.MinimumOrDefault(networkResult.ComponentPinResults.OfType<ISeriesElementResultDataModel>().Where(sourceResult => sourceResult.MaxCurrentCriteria != 0), sourceResult => sourceResult.CurrentMarginInPercent);

            if (worst == null)
            {
                return null;
            }

            var passed = ReportingHelper.IsPassedToString(worst.IsPassCriteria);

            if (inPercent)
            {
                return new WorstPercentMargins
                {
                    MarginType = "Series Element Current",
                    Value = ReportingHelper.PrepareMarginInPercent(worst.CurrentMarginInPercent),
                    Passed = passed
                };
            }
            else
            {
                return new WorstMargins
                {
                    MarginType = "Series Element Current (A)",
                    Value = StringHelper.DoubleToEngineerString(worst.CurrentMargin, ReportingHelper.DefaultSignificantCount),
                    Passed = passed
                };
            }
        }

        /// <summary>
        /// Ranks the network's mesh cells by relative margin, (limit - max density) / limit. A cell
        /// whose limit is unset scores double.MaxValue, so it sorts after every cell that has a
        /// limit.
        /// </summary>
        private IWorstMargins? GetNonViaCurrentDensityMargins(IPDNADocument document, INetworkDataModel networkDataModel, bool inPercent)
        {
            var worst = ReportingHelper.MinimumOrDefault(
                document.SimulationResults.MeshResults.GetAllChildrenByNetwork(networkDataModel, true, false),
                meshItemResult =>
                {
                    var maxCurrentDensity = meshItemResult.LayerInfo != null && meshItemResult.LayerInfo.IsInternalLayer ?
                        document.SimulationSettings.InternalLayersMaxCurrentDensity :
                        document.SimulationSettings.SurfaceLayersMaxCurrentDensity;

                    return maxCurrentDensity >= 1e-12 ? (maxCurrentDensity - meshItemResult.CurrentDensityBounds.Max) / maxCurrentDensity : double.MaxValue;
                });

            if (worst == null)
            {
                return null;
            }

            // The limit is chosen again for the picked cell by the same internal/surface rule.
            var maxCurrentDensityValue = worst!.LayerInfo != null && worst.LayerInfo.IsInternalLayer ?
                    document.SimulationSettings.InternalLayersMaxCurrentDensity :
                    document.SimulationSettings.SurfaceLayersMaxCurrentDensity;

            // When the picked cell has no usable limit, no row is produced.
            if (maxCurrentDensityValue <= 1e-12)
            {
                return null;
            }

            // Unlike the load and source rows, pass/fail here is the sign of the margin. For
            // example, limit 10 and max 12 give margin -2, a fail, and -0.2 as the percent input.
            var margin = maxCurrentDensityValue - worst.CurrentDensityBounds.Max;

            var passed = ReportingHelper.IsPassedToString(margin >= 0);

            if (inPercent)
            {
                var percent = margin / maxCurrentDensityValue;

                return new WorstPercentMargins
                {
                    MarginType = "Non-Via Current Density",
                    Value = ReportingHelper.PrepareMarginInPercent(percent),
                    Passed = passed
                };
            }
            else
            {
                // The margin is converted from system to display density units, and the unit label
                // is put into the margin type text.
                return new WorstMargins
                {
                    MarginType = "Non-Via Current Density (" + DensityValueHelper.GetDisplayUnits(document.VisualisationSettings.CurrentDensityUnit) + ")",
                    Value = StringHelper.DoubleToEngineerString(DensityValueHelper.ConvertDensityFromSystemToDisplay(margin, document.VisualisationSettings.CurrentDensityUnit), ReportingHelper.DefaultSignificantCount),
                    Passed = passed
                };
            }
        }

        /// <summary>
        /// Picks the via with the highest current; the selector negates current because
        /// MinimumOrDefault takes the lowest. The limit is then looked up for that via's drill size
        /// only.
        /// </summary>
        private IWorstMargins? GetViaCurrentMargins(IPDNADocument document, INetworkDataModel networkDataModel, bool inPercent)
        {
            var worst = ReportingHelper.MinimumOrDefault(document.SimulationResults.GetViaResultsByNetwork(networkDataModel), viaResultDataModel => -viaResultDataModel.Current);

            if (worst == null)
            {
                return null;
            }

            var maxCurrentValue = GetMaxAvailableCurrentForDrill(document.SimulationSettings, worst.ViaSize);

            // A drill limit at or below 1e-12 gives no row.
            if (maxCurrentValue <= 1e-12)
            {
                return null;
            }

            // For example, limit 3 A and current 2.4 A give margin 0.6 A and percent 0.2.
            var margin = maxCurrentValue - worst.Current;

            var passed = ReportingHelper.IsPassedToString(margin >= 0);

            if (inPercent)
            {
                var percent = margin / maxCurrentValue;

                return new WorstPercentMargins
                {
                    MarginType = "Via Current",
                    Value = ReportingHelper.PrepareMarginInPercent(percent),
                    Passed = passed
                };
            }
            else
            {
                return new WorstMargins
                {
                    MarginType = "Via Current (A)",
                    Value = StringHelper.DoubleToEngineerString(margin, ReportingHelper.DefaultSignificantCount),
                    Passed = passed
                };
            }
        }

        /// <summary>
        /// Picks the via with the highest density. One density limit applies to all vias, so this
        /// via also has the lowest margin.
        /// </summary>
        private IWorstMargins? GetViaCurrentDensityMargins(IPDNADocument document, INetworkDataModel networkDataModel, bool inPercent)
        {
            var worst = ReportingHelper.MinimumOrDefault(document.SimulationResults.GetViaResultsByNetwork(networkDataModel), viaResultDataModel => -viaResultDataModel.MaxCurrentDensity);

            // No via, or a density limit within 1e-12 of zero in either sign, gives no row. This
            // also guards the division below.
            if (worst == null || Math.Abs(document.SimulationSettings.ViaMaxCurrentDensity) <= 1e-12)
            {
                return null;
            }

            var maxCurrentDensityValue = document.SimulationSettings.ViaMaxCurrentDensity;

            var actualCurrentDensityValue = worst.MaxCurrentDensity;

            // Negative when the worst via's density exceeds the limit, which sets passed to false.
            var margin = maxCurrentDensityValue - actualCurrentDensityValue;

            var passed = ReportingHelper.IsPassedToString(margin >= 0);

            if (inPercent)
            {
                var percent = margin / maxCurrentDensityValue;

                return new WorstMargins
                {
                    MarginType = "Via Current Density",
                    Value = ReportingHelper.PrepareMarginInPercent(percent),
                    Passed = passed
                };
            }
            else
            {
                // The absolute row converts the margin to display density units and names the unit
                // in the margin type.
                return new WorstMargins
                {
                    MarginType = "Via Current Density (" + DensityValueHelper.GetDisplayUnits(document.VisualisationSettings.CurrentDensityUnit) + ")",
                    Value = StringHelper.DoubleToEngineerString(DensityValueHelper.ConvertDensityFromSystemToDisplay(margin, document.VisualisationSettings.CurrentDensityUnit), ReportingHelper.DefaultSignificantCount),
                    Passed = passed
                };
            }
        }
    }
}
