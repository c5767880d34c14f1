/*
 * Turns per-pin simulation results into load figures and pass/fail summaries, removes or clears
 * stored results, and writes simulation settings on a document. For a current load,
 * CalculateLoadResult matches the load's terminal pins against the virtual pin results. From those
 * it derives the current, the worst-case voltages, the margin against the load's limits, and
 * per-pin detail rows, and AnalyzeCurrentLoadResult adds the averaged terminal voltage.
 * GetAnalyzeResults combines current density, voltage drop and via current into percentages and
 * one Passed flag. Each setter writes one value into the concrete SimulationSettings and then
 * calls MarkDocumentAsModifiedIfRequired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Results;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Results;
using PDNAnalyzer.Properties;
using PDNAnalyzer.UI.Infrastructure;
using PDNAnalyzer.UI.Helpers;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        /// <summary>
        /// Runs the shared load calculation with power as the in terminal and ground as the ref
        /// terminal, then adds the average voltage across the load. For example, power pins at 3.28
        /// and 3.30 average 3.29, and ground pins at 0.02 and 0.00 average 0.01, so
        /// ActualAverageVoltage is 3.28. Average throws InvalidOperationException if either
        /// terminal has no matching pin result.
        /// </summary>
        private void AnalyzeCurrentLoadResult(CurrentLoadResultDataModel currentLoadResult, IVirtualPinResultDataModel[] pinResults)
        {
            CalculateLoadResult(currentLoadResult,
                                pinResults,
                              currentLoadResult.CurrentLoad.PowerTerminal,
                              currentLoadResult.CurrentLoad.GroundTerminal);

            IEnumerable<IVirtualPinResultDataModel> powerPinsResult =
                GetPinsResult(currentLoadResult.ComponentPin, pinResults, currentLoadResult.CurrentLoad.PowerTerminal.Pins);
            IEnumerable<IVirtualPinResultDataModel> groundPinsResult =
                GetPinsResult(currentLoadResult.ComponentPin, pinResults, currentLoadResult.CurrentLoad.GroundTerminal.Pins);

            var averageInPowerTerminal = powerPinsResult.Average(virtualPinResult => virtualPinResult.Voltage);
            var averageInGroundTerminal = groundPinsResult.Average(virtualPinResult => virtualPinResult.Voltage);

            currentLoadResult.ActualAverageVoltage = Math.Abs(averageInPowerTerminal - averageInGroundTerminal);
        }

        /// <summary>
        /// Fills the result from the pin results of the in and ref terminals: total current,
        /// worst-case pin voltages and the pins that carry them, the largest single-pin current,
        /// the margin against MinVoltage/MaxVoltage, and detail rows for both terminals. The
        /// voltage steps use Min, Max and Average, which throw when a terminal has no matching pin
        /// result.
        /// </summary>
        private void CalculateLoadResult(LoadResultDataModel currentLoadResult,
                                         IVirtualPinResultDataModel[] pinResults,
                                         ITerminalDataModel inTerminal,
                                         ITerminalDataModel refTerminal)

        {
            IVirtualPinResultDataModel[] inTerminalPinResults = GetPinsResult(currentLoadResult.ComponentPin, pinResults, inTerminal.Pins).ToArray();
            IVirtualPinResultDataModel[] refTerminalPinResults = GetPinsResult(currentLoadResult.ComponentPin, pinResults, refTerminal.Pins).ToArray();

            // The in-terminal pin currents are summed before taking the magnitude, so pins at 0.4
            // and 0.6 give 1.0, whatever the sign convention.
            currentLoadResult.ActualCurrent = Math.Abs(inTerminalPinResults.Sum(x => x.Current));

            // The worst case depends on the rail's sign; an average of zero, or NaN, takes the
            // positive branch. On a positive rail the lowest power pin and the highest ground pin
            // are used.
            if (!(inTerminalPinResults.Average(x => x.Voltage) < 0))
            {
                currentLoadResult.ActualMinPowerPinVoltage =
                inTerminalPinResults.Select(x => x.Voltage).Min();
                currentLoadResult.ActualMaxGroundPinVoltage =
                    refTerminalPinResults.Select(x => x.Voltage).Max();                
                // First always finds a pin, because the target voltage was taken from this same
                // array, so the matching difference is exactly zero.
                currentLoadResult.MinPwrPin = inTerminalPinResults.First(x =>
                    Math.Abs(x.Voltage - currentLoadResult.ActualMinPowerPinVoltage) < double.Epsilon).Pin.Descriptor;
                currentLoadResult.MaxGndPin = refTerminalPinResults.First(x =>
                    Math.Abs(x.Voltage - currentLoadResult.ActualMaxGroundPinVoltage) < double.Epsilon).Pin.Descriptor;
            }
            else
            {
                // On a negative rail the roles swap, and the power pin nearest zero and the lowest
                // ground pin are used. For example, power pins at -3.28 and -3.30 with ground pins
                // at 0.01 and -0.02 give -3.28 and -0.02, so ActualVoltage is |-3.28 - (-0.02)| =
                // 3.26.
                currentLoadResult.ActualMinPowerPinVoltage =
                inTerminalPinResults.Select(x => x.Voltage).Max();
                currentLoadResult.ActualMaxGroundPinVoltage =
                    refTerminalPinResults.Select(x => x.Voltage).Min();
                currentLoadResult.MinPwrPin = inTerminalPinResults.First(x =>
                    Math.Abs(x.Voltage - currentLoadResult.ActualMinPowerPinVoltage) < double.Epsilon).Pin.Descriptor;
                currentLoadResult.MaxGndPin = refTerminalPinResults.First(x =>
                    Math.Abs(x.Voltage - currentLoadResult.ActualMaxGroundPinVoltage) < double.Epsilon).Pin.Descriptor;
            }            
            currentLoadResult.ActualVoltage = Math.Abs(currentLoadResult.ActualMinPowerPinVoltage - currentLoadResult.ActualMaxGroundPinVoltage); 

            //------------------------ Max pin current ----------------------------

            currentLoadResult.ActualMaxPinCurrent =
                GetPinsResult(currentLoadResult.ComponentPin, pinResults, currentLoadResult.ComponentPin.AllPins)
                    .Select(x => Math.Abs(x.Current)).Max();

            // Matches on absolute current, so with pins at 0.2 and -0.5 the maximum is 0.5 and the
            // reported pin is the one carrying -0.5.
            currentLoadResult.ActualMaxCurrentPin =
                GetPinsResult(currentLoadResult.ComponentPin, pinResults, currentLoadResult.ComponentPin.AllPins)
                    .First(x =>
                        Math.Abs(Math.Abs(x.Current) - currentLoadResult.ActualMaxPinCurrent) < double.Epsilon)
                    .Pin.Descriptor;

            #region Calculate MarginVoltage
            // A limit within double.Epsilon of zero counts as unset. If both limits are unset,
            // MarginVoltage and MarginVoltageInPercent are left unchanged.
            if (Math.Abs(currentLoadResult.MinVoltage) > double.Epsilon &&
                Math.Abs(currentLoadResult.MaxVoltage) > double.Epsilon)
            {
                // Inside the window, the margin is the distance to the nearer limit and is always
                // positive.
                if (currentLoadResult.ActualVoltage > currentLoadResult.MinVoltage &&
                    currentLoadResult.ActualVoltage < currentLoadResult.MaxVoltage)
                {
                    currentLoadResult.MarginVoltage =
                        Math.Min(currentLoadResult.ActualVoltage - currentLoadResult.MinVoltage,
                            currentLoadResult.MaxVoltage - currentLoadResult.ActualVoltage);
                    // The percent value is a fraction, not multiplied by 100. For example, Min
                    // 3.0, Max 3.6 and Actual 3.15 give a margin of 0.15. Since 3.15 is below the
                    // midpoint of 3.3, the fraction is 0.15 / 3.0 = 0.05.
                    currentLoadResult.MarginVoltageInPercent = currentLoadResult.ActualVoltage <
                                                       (currentLoadResult.MinVoltage + currentLoadResult.MaxVoltage) /
                                                       2.0
                                                           ? currentLoadResult.MarginVoltage / currentLoadResult.MinVoltage
                                                           : currentLoadResult.MarginVoltage / currentLoadResult.MaxVoltage;
                }
                else if (currentLoadResult.ActualVoltage <= currentLoadResult.MinVoltage)
                {
                    // At or below the minimum, the margin is zero or negative. For example, Min
                    // 3.0 and Actual 2.9 give -0.1 and a fraction of about -0.033.
                    currentLoadResult.MarginVoltage = currentLoadResult.ActualVoltage - currentLoadResult.MinVoltage;
                    currentLoadResult.MarginVoltageInPercent = currentLoadResult.MarginVoltage / currentLoadResult.MinVoltage;

                }
                else if (currentLoadResult.ActualVoltage >= currentLoadResult.MaxVoltage)
                {
                    // At or above the maximum, the margin is zero or negative and is measured as a
                    // fraction of MaxVoltage.
                    currentLoadResult.MarginVoltage = currentLoadResult.MaxVoltage - currentLoadResult.ActualVoltage;
                    currentLoadResult.MarginVoltageInPercent = currentLoadResult.MarginVoltage / currentLoadResult.MaxVoltage;
                }
            }
            else if (Math.Abs(currentLoadResult.MinVoltage) > double.Epsilon)
            {
                // With only a minimum set, the margin is signed: positive above the limit and
                // negative below it.
                currentLoadResult.MarginVoltage = currentLoadResult.ActualVoltage - currentLoadResult.MinVoltage;
                currentLoadResult.MarginVoltageInPercent = currentLoadResult.MarginVoltage / currentLoadResult.MinVoltage;
            }
            else if (Math.Abs(currentLoadResult.MaxVoltage) > double.Epsilon)
            {
                // With only a maximum set, the margin is positive below the limit and negative
                // above it.
                currentLoadResult.MarginVoltage = currentLoadResult.MaxVoltage - currentLoadResult.ActualVoltage;
                currentLoadResult.MarginVoltageInPercent = currentLoadResult.MarginVoltage / currentLoadResult.MaxVoltage;
            }
            #endregion
            // The in-terminal rows are added before the ref-terminal rows, so that is their order
            // in PinDetailResults.
            currentLoadResult.PinDetailResults.AddRange(BuildTerminalPinsDetailsResults(currentLoadResult, inTerminal, inTerminalPinResults));
            currentLoadResult.PinDetailResults.AddRange(BuildTerminalPinsDetailsResults(currentLoadResult, refTerminal, refTerminalPinResults));
        }

        private IList<IPinDetailResultDataModel> BuildTerminalPinsDetailsResults(
          IComponentPinResultDataModel model,
          ITerminalDataModel terminal,
          IVirtualPinResultDataModel[] terminalPinsResults,
          bool sourcePin = false)
        {
            var result = new List<IPinDetailResultDataModel>();

            // Distinct drops repeated pin results by the element type's equality, so a pin listed
            // twice in a terminal produces one row.
            foreach (var pinResult in terminalPinsResults.Distinct())
            {
                result.Add(CreatePinDetailResult(model, terminal, pinResult, sourcePin));
            }

            return result;
        }

        /// <summary>
        /// Labels the row with the localized name of the terminal's kind. sourcePin picks the
        /// source row type, but the calls in this file leave it false.
        /// </summary>
        private IPinDetailResultDataModel CreatePinDetailResult(IComponentPinResultDataModel model, ITerminalDataModel terminal, IVirtualPinResultDataModel pinResult, bool sourcePin)
        {
            TerminalKind kind = model.ComponentPin.GetTerminalKind(terminal);

            if (sourcePin)
            {
                return new SourcePinDetailResultDataModel(model, GetTerminalString(kind), pinResult);
            }

            return new PinDetailResultDataModel(model, GetTerminalString(kind), pinResult);
        }

        /// <summary>
        /// Maps each TerminalKind to its resource string. A kind with no case throws a plain
        /// Exception instead of returning a default label.
        /// </summary>
        private string GetTerminalString(TerminalKind kind)
        {
            switch (kind)
            {
                case TerminalKind.Power:
                    return Resources.DataModel_TerminalKind_Power;
                case TerminalKind.Ground:
                    return Resources.DataModel_TerminalKind_Ground;
                case TerminalKind.In:
                    return Resources.DataModel_TerminalKind_In;
                case TerminalKind.Out:
                    return Resources.DataModel_TerminalKind_Out;
                case TerminalKind.Ref:
                    return Resources.DataModel_TerminalKind_Ref;
                case TerminalKind.InPlus:
                    return Resources.DataModel_TerminalKind_InPlus;
                case TerminalKind.InMinus:
                    return Resources.DataModel_TerminalKind_InMinus;
                case TerminalKind.OutPlus:
                    return Resources.DataModel_TerminalKind_OutlPlus;
                case TerminalKind.OutMinus:
                    return Resources.DataModel_TerminalKind_InMinus;
                default:
                    throw new Exception("Unknown terminal kind");
            }
        }

        public void RemoveNetSimulationResultForNetworks(IPDNADocument document, INetworkDataModel[] networks)
        {
            // The cast to the concrete SimulationResultsDataModel throws InvalidCastException if
            // the document holds another implementation.
            var simulationResults = (SimulationResultsDataModel)document.SimulationResults;
            var netNames = networks.GetNetsNames().ToArray();

            // The loop walks a ToArray snapshot, so removing from NetsResult while looping does
            // not invalidate the enumeration.
            foreach (var netResult in simulationResults.NetsResult.ToArray())
            {
                if (netNames.Contains(netResult.Net))
                {
                    simulationResults.NetsResult.Remove(netResult);
                }
            }
        }

        /// <summary>
        /// Removes every stored network result whose network name matches one of the given networks
        /// with case-sensitive string Equals. A snapshot is used for the same reason as when
        /// removing net results.
        /// </summary>
        public void RemoveNetworkSimulationResultForNetworks(IPDNADocument document, INetworkDataModel[] networks)
        {
            var simulationResults = (SimulationResultsDataModel)document.SimulationResults;
            var networksResult = simulationResults.NetworksResult.ToArray();

            for (int i = 0; i < networksResult.Length; i++)
            {
                INetworkResultDataModel networkResultDataModel = networksResult[i];
                if (networks.Any(network => network.Name.Equals(networkResultDataModel.Network.Name)))
                {
                    simulationResults.NetworksResult.Remove(networkResultDataModel);
                }
            }
        }

        /// <summary>
        /// Empties the per-net results, but the per-network results and the total power stay in
        /// place.
        /// </summary>
        public void ClearNetSimulationResult(IPDNADocument document)
        {
            var simulationResults = (SimulationResultsDataModel)document.SimulationResults;
            simulationResults.NetsResult.Clear();
        }

        /// <summary>
        /// Empties the per-network results, so GetAnalyzeResults returns null for every network
        /// until new results are stored.
        /// </summary>
        public void ClearNetworkSimulationResult(IPDNADocument document)
        {
            var simulationResults = (SimulationResultsDataModel)document.SimulationResults;
            simulationResults.NetworksResult.Clear();
        }

        /// <summary>
        /// Resets the stored total power to 0.0; the net and network results are not touched.
        /// </summary>
        public void ClearTotalPowerConsumption(IPDNADocument document)
        {
            var simulationResults = (SimulationResultsDataModel)document.SimulationResults;
            simulationResults.TotalPowerConsumption = 0.0;
        }

        /// <summary>
        /// Scans mesh items from the highest current density down. The first item is kept as a
        /// fallback, and the scan stops at the first item that exceeds its layer's limit. For
        /// example, items of 50 (limit 100) and 40 (limit 30) end with 40 and 30, not 50. If there
        /// are no items, both outputs stay 0.0.
        /// </summary>
        private void GetCurrentDensityValuesForNetwork(IPDNADocument document, INetworkDataModel model, out double currentDensity, out double maxAllowableCurrentDensity)
        {
            currentDensity = 0.0;
            maxAllowableCurrentDensity = 0.0;
            foreach (IMeshItemResultDataModel item in GetMeshResultsForNetwork(document, model).OrderByDescending((IMeshItemResultDataModel m) => m.MaxCurrentDensity).ToList())
            {
                // Both values are converted to the document's display unit before comparing, so
                // the outputs are in display units.
                double maxCurrentDensityByLayerType = PDNAnalyzer.UI.Helpers.DensityValueHelper.ConvertDensityFromSystemToDisplay(GetMaxCurrentDensityByLayerType(document, item), document.VisualisationSettings.CurrentDensityUnit);
                double maxCurrentDensity = PDNAnalyzer.UI.Helpers.DensityValueHelper.ConvertDensityFromSystemToDisplay(item.MaxCurrentDensity, document.VisualisationSettings.CurrentDensityUnit);
                bool exceedsLimit = maxCurrentDensity > maxCurrentDensityByLayerType;
                // A zero currentDensity means nothing is recorded yet, so an item whose density
                // converts to zero is replaced by the next one.
                if (exceedsLimit || currentDensity == 0.0)
                {
                    maxAllowableCurrentDensity = maxCurrentDensityByLayerType;
                    currentDensity = maxCurrentDensity;
                    if (exceedsLimit)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the document has no results or none belongs to this network;
        /// object.Equals also tolerates null networks.
        /// </summary>
        public IAnalysisResultDataModel GetAnalyzeResults(IPDNADocument document, INetworkDataModel model)
        {
            ISimulationResultsDataModel simulationResults = document.SimulationResults;
            if (simulationResults == null || !simulationResults.NetworksResult.Any((INetworkResultDataModel networkResult) => object.Equals(networkResult.Network, model)))
            {
                return null;
            }

            GetCurrentDensityValuesForNetwork(document, model, out double maxCurrentDensity, out double maxAllowableCurrentDensity);
            double maxViaCurrent = GetMaxCurrentResultForNetwork(document, model);
            double actualVoltage = GetVoltageResultForNetwork(document, model);
            double minExpectedVoltage = GetMinimumExpectedVoltage(document, model);
            double nominalVoltage = GetNominalVoltage(document, model);
            // For example, a nominal voltage of 3.3 and a minimum of 3.0 leave 0.3 of headroom. An
            // actual voltage of 3.15 drops by 0.15, so VoltageDropPercent is 50.
            double availableVoltageRange = nominalVoltage - minExpectedVoltage;
            double actualVoltageDrop = Math.Abs(nominalVoltage - actualVoltage);
            AnalysisResultDataModel analyzeResults = new AnalysisResultDataModel();
            analyzeResults.CurrentDensity = maxCurrentDensity;
            // A zero density limit or a zero voltage range is reported as 100 percent, which makes
            // Passed false.
            analyzeResults.CurrentDensityPercent = maxAllowableCurrentDensity == 0.0 ? 100.0 : maxCurrentDensity / maxAllowableCurrentDensity * 100.0;
            analyzeResults.VoltageDrop = actualVoltageDrop;
            analyzeResults.VoltageDropPercent = Math.Abs(availableVoltageRange) < double.Epsilon ? 100.0 : actualVoltageDrop / availableVoltageRange * 100.0;
            analyzeResults.MaxViaCurrent = maxViaCurrent;
            // Via current is always measured against Via2MaxCurrent from the simulation settings.
            analyzeResults.MaxViaCurrentPercent = maxViaCurrent / document.SimulationSettings.Via2MaxCurrent * 100.0;
            // The network passes only if all three percentages are strictly below 100; exactly 100
            // fails.
            analyzeResults.Passed = analyzeResults.CurrentDensityPercent < 100.0 && analyzeResults.VoltageDropPercent < 100.0 && analyzeResults.MaxViaCurrentPercent < 100.0;
            return analyzeResults;
        }

        /// <summary>
        /// Every setter below casts to the concrete SimulationSettings, which throws
        /// InvalidCastException for another implementation, and then lets
        /// MarkDocumentAsModifiedIfRequired decide whether to flag the document.
        /// </summary>
        public void SetWorkingTemperature(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).WorkTemperature = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetInternalLayersMaxCurrentDensity(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).InternalLayersMaxCurrentDensity = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetVia1MaxCurrent(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).Via1MaxCurrent = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetVia2MaxCurrent(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).Via2MaxCurrent = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetViaPlatingThickness(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).ViaPlatingThickness = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetSimulationMeshSize(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).SimulationMeshSize = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetUseSimulationMeshSize(IPDNADocument document, bool value)
        {
            ((SimulationSettings)document.SimulationSettings).UseSimulationMeshSize = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetSkipGround(IPDNADocument document, bool value)
        {
            ((SimulationSettings)document.SimulationSettings).SkipGround = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetConductivitySourceType(IPDNADocument document, ConductivitySourceType value)
        {
            ((SimulationSettings)document.SimulationSettings).ConductivitySource = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetCustomBaseTemperature(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).CustomBaseTemperature = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetCustomBaseConductivity(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).CustomBaseConductivity = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetSurfaceLayersMaxCurrentDensity(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).SurfaceLayersMaxCurrentDensity = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        /// <summary>
        /// This value is stored in ViaMaxCurrentDensity.
        /// </summary>
        public void SetViaCurrentDensity(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).ViaMaxCurrentDensity = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        /// <summary>
        /// The minimum via size is stored in Via1Size, and the maximum via size below is stored in
        /// Via2Size.
        /// </summary>
        public void SetMinViaSize(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).Via1Size = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetMaxViaSize(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).Via2Size = value;
           MarkDocumentAsModifiedIfRequired(document);
        }

        /// <summary>
        /// The value is stored unchanged in TemperatureCompensation and then goes through the same
        /// modified-document check as the other setters.
        /// </summary>
        public void SetTemperatureCompensation(IPDNADocument document, double value)
        {
            ((SimulationSettings)document.SimulationSettings).TemperatureCompensation = value;
            MarkDocumentAsModifiedIfRequired(document);
        }

        public void SetSimulatorInfo(IPDNADocument document, string value)
        {
        }
    }
}
