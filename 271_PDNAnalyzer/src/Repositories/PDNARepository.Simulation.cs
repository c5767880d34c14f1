/*
 * Turns a document's simulation results into a numbered list of rule violations. It also runs a
 * simulation through a simulator chosen from the dependency container and keeps the iteration
 * history of voltage regulators up to date. RunSimulationAsync logs each stage, reports progress
 * through the callback and resets every regulator's iterate status before handing the document to
 * the simulator. Virtual pin results are added to the shared SimulationResults through
 * AddVirtualPinResult. UpdateIterateStatusFromSimulation then reads them back through
 * GetPinsResult, appends one new status per call to the regulator's IterationHistory and adjusts
 * that regulator's step size.
 */
using Autofac;
using Newtonsoft.Json;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Export;
using PDNAnalyzer.Contracts.DataModel.Interfaces;
using PDNAnalyzer.Contracts.DataModel.Interfaces.ImportExport;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using PDNAnalyzer.Contracts.DataModel.Interfaces.TCResistancesMatrix;
using PDNAnalyzer.Contracts.Exceptions;
using PDNAnalyzer.Contracts.Navigation;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataConverter;
using PDNAnalyzer.DataConverter.Json.Converters;
using PDNAnalyzer.DataConverter.Json.Models;
using PDNAnalyzer.DataConverter.Json.Models.DataProject;
using PDNAnalyzer.DataConverter.Json.Models.GeometryData;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Export;
using PDNAnalyzer.DataModel.ImportExport.Auto;
using PDNAnalyzer.DataModel.Reporting;
using PDNAnalyzer.DataModel.TCResistancesMatrix;
using PDNAnalyzer.Properties;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using PDNAnalyzer.Contracts.DataModel.Models;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository :
        IPDNARepository,
        IDisposable,
        ISimulationLogger
    {
        #region IPDNARepository Implements

        /// <summary>
        /// Lazy iterator, so nothing runs until enumeration, and each new enumeration restarts
        /// numbering. The local counter is passed by ref to every GetListOfViolations helper, so
        /// violation numbers run 1, 2, 3… in the order they are yielded, across pins, mesh results
        /// and vias.
        /// </summary>
        public IEnumerable<IListOfViolations> GetListOfViolationsInfo(IPDNADocument document, INetworkDataModel networkDataModel)
        {
            int counter = 0;
            var netResult = document.SimulationResults.GetNetworkResult(networkDataModel);

            // A network with no result gives an empty sequence rather than an error.
            if (netResult == null)
            {
                yield break;
            }

            //
            // Component Pins violations
            //
            var badComponentPinResults = netResult
                .ComponentPinResults
                .Where(componentPinResult => !componentPinResult.IsPassCriteria);

            // One failing pin result can yield several entries, because it is tested against each
            // result type below in turn and each failed limit adds its own entry.
            foreach (var badResult in badComponentPinResults)
            {
                if (badResult is ILoadResultDataModel loadResult)
                {
                    // A limit of 0 disables that bound. For example, with MinVoltage 1.1,
                    // MaxVoltage 0 and ActualVoltage 1.05, only the lower check fires and one
                    // "Load Voltage" entry is produced.
                    if ((loadResult.MinVoltage != 0 && loadResult.ActualVoltage < loadResult.MinVoltage) ||
                        (loadResult.MaxVoltage != 0 && loadResult.ActualVoltage > loadResult.MaxVoltage))
                    {
                        yield return this.GetListOfViolations(badResult, "Load Voltage", ref counter);
                    }
                }

                var voltageSourceResult = badResult as IVoltageSourceResultDataModel;

                if (voltageSourceResult != null)
                {
                    if (!voltageSourceResult.IsPassMaxCurrentCriteria)
                    {
                        yield return this.GetListOfViolations(badResult, "Voltage Source Current", ref counter);
                    }

                    if (!voltageSourceResult.IsPassMaxPinCurrentCriteria)
                    {
                        yield return this.GetListOfViolations(badResult, "Voltage Source Pin Current", ref counter);
                    }
                }

                var linearVrmSourceResult = badResult as ILinearVRMSourceResultDataModel;

                if (linearVrmSourceResult != null)
                {
                    if (!linearVrmSourceResult.IsPassMaxCurrentCriteria)
                    {
                        yield return this.GetListOfViolations(badResult, "Source Current", ref counter);
                    }
                    
                    if (!linearVrmSourceResult.IsPassMaxPinCurrentCriteria)
                    {
                        yield return this.GetListOfViolations(badResult, "Pin Current", ref counter);
                    }

                    if (!linearVrmSourceResult.IsPassPowerDissipationCriteria)
                    {
                        yield return this.GetListOfViolations(badResult, "Power Dissipation", ref counter);
                    }
                }

                // Series element results produce a single entry, keyed to their reference
                // designators like the other pin violations.
                if (badResult is ISeriesElementResultDataModel suResult && !suResult.IsPassCriteria)
                {
                    yield return this.GetListOfViolations(badResult, "Series Element Current", ref counter);
                }
            }

            //
            // Non vias
            //
            var badMeshResults = document
                .SimulationResults
                .MeshResults
                .GetAllChildrenByNetwork(networkDataModel, true, false);

            // Every mesh result of the network is visited; the limit checks below decide which
            // ones count as violations.
            foreach (var results in badMeshResults)
            {
                // Internal layers use the internal limit; a result with no LayerInfo falls back to
                // the surface limit.
                var maxCurrentDensityCriteria = 
                    results.LayerInfo != null && results.LayerInfo.IsInternalLayer
                        ? document.SimulationSettings.InternalLayersMaxCurrentDensity
                        : document.SimulationSettings.SurfaceLayersMaxCurrentDensity;

                // A configured limit of 0 turns the density check off for this mesh result.
                if (maxCurrentDensityCriteria == 0)
                {
                    continue;
                }

                var maxCurrentDensity = results.CurrentDensityBounds.Max;

                if (maxCurrentDensity <= maxCurrentDensityCriteria)
                {
                    continue;
                }

                // An entry is added only when a point carrying the peak density is actually found;
                // -1 means none was, and the result is skipped. Mesh and via violations carry no
                // reference designator.
                var location = results.FindFirstPointByCurrentDensity(maxCurrentDensity, 0);
        
                if (location != -1)
                {
                    yield return this.GetListOfViolations("Non-Via Current Density", ref counter);
                }
            }

            var badViaResults =
                document.SimulationResults.GetViaResultsByNetwork(networkDataModel);

            foreach (var viaResult in badViaResults)
            {
                // The current limit depends on the via's drill size; a returned 0 means no current
                // check is made for this via.
                var maximumAvailableCurrent = this.GetMaxAvailableCurrentForDrill(document.SimulationSettings, viaResult.ViaSize);

                if (maximumAvailableCurrent != 0 && viaResult.Current > maximumAvailableCurrent)
                {
                    yield return this.GetListOfViolations("Via Current", ref counter);
                }

                // Current density is checked separately from total current, so one via can yield
                // both a current entry and a density entry.
                if (viaResult.MaxCurrentDensityCriteria != 0 &&
                    viaResult.MaxCurrentDensity > viaResult.MaxCurrentDensityCriteria)
                {
                    yield return this.GetListOfViolations("Via Current Density", ref counter);
                }
            }
        }

        /// <summary>
        /// The counter is incremented before use, so the first violation is numbered "1".
        /// </summary>
        private ListOfViolations GetListOfViolations(IComponentPinResultDataModel badResult, string violationType, ref int counter)
        {
            return new ListOfViolations
            {
                Violation = (++counter).ToString(),
                ViolationType = violationType,
                RefDes = badResult.ReferenceDesignators
            };
        }

        /// <summary>
        /// Used for mesh and via violations, which have no component, so RefDes is empty.
        /// </summary>
        private ListOfViolations GetListOfViolations(string violationType, ref int counter)
        {
            return new ListOfViolations
            {
                Violation = (++counter).ToString(),
                ViolationType = violationType,
                RefDes = string.Empty
            };
        }

        /// <summary>
        /// Formats a point as "x : y", converting each coordinate to display units separately.
        /// </summary>
        private string LocationInCoordsToString(double x, double y)
        {
            return this.ConvertSizeFromCoordsToDisplay(x) + " : " + this.ConvertSizeFromCoordsToDisplay(y);
        }
        private string LocationInMilsToString(double x, double y)
        {
            return this.ConvertSizeFromMilsToDisplay(x) + " : " + this.ConvertSizeFromMilsToDisplay(y);
        }
        #region Simulations

        /// <summary>
        /// Passing null networks makes the full overload take the whole-document simulator call.
        /// </summary>
        public Task<SimulationResultStatus> RunSimulationAsync(IPDNADocument document,
            ISimulatorInfo simulatorInfo,  Action<string> callback, CancellationToken cancellationToken)
        {
            return
                this.RunSimulationAsync(document, simulatorInfo, null, callback, cancellationToken);
        }

        /// <summary>
        /// Steps run in order: log the start, resolve the simulator, prepare the working directory,
        /// reset regulator iterate status, run the simulator and log its status. Cancellation is
        /// rethrown; any other exception is logged, tracked and turned into Failed.
        /// </summary>
        public async Task<SimulationResultStatus> RunSimulationAsync(IPDNADocument document,
            ISimulatorInfo simulatorInfo, INetworkDataModel[] networks, Action<string> callback, CancellationToken cancellationToken)
        {
            this.ReportSimulationLog(
                document,
                SimulationLogItemSeverity.Info,
                $"{Resources.SimulationAnalysisStartMessage} {document.DocumentName}");
            
            try
            {
                // Cancellation is honoured here, so a cancelled token raises
                // OperationCanceledException before any simulator is resolved.
                await Task.Delay(100, cancellationToken);
                callback?.Invoke(Resources.PrepareSimulationDataMessage);

                // With no container, simulators is null, so simulator becomes null and the method
                // returns Failed.
                var simulators =
                    this.container?.Resolve<IEnumerable<PDNA.Simulation.Contracts.IPDNASimulator>>();

                var simulator =
                    simulators?.FirstOrDefault(pdnaSimulator => pdnaSimulator.Id == simulatorInfo?.Id);

                // A null simulatorInfo also fails here; the error message then shows "<UNKNOWN>"
                // as the name.
                if (simulator == null || simulatorInfo == null)
                {
                    this.ReportSimulationLog(
                        document,
                        SimulationLogItemSeverity.Error,
                        string.Format(Resources.SimulatorIsNotFoundException, simulatorInfo?.Name ?? "<UNKNOWN>"));

                    return SimulationResultStatus.Failed;
                }

                // PrepareSimulationSource supplies the working directory passed to the simulator;
                // a false result ends the run as Failed.
                if (!this.PrepareSimulationSource(document, out var workingDirectory))
                {
                    return SimulationResultStatus.Failed;
                }

                await Task.Delay(100, cancellationToken);
                callback?.Invoke(Resources.SimulatingMessage);

                // Only DC nets are passed on, each as a (name, nominal voltage) pair, for
                // resetting regulator iterate status.
                var netOptions = document
                    .AvailableNets
                    .Where(net => net.IsDcNet)
                    .Select(net => Tuple.Create(net.Name, net.NominalVoltage))
                    .ToArray();

                // Each regulator is reset before the run and gets the full regulator list along
                // with its own model.
                foreach (var vrmIterateStatus in document.VoltageRegulators)
                {
                    this.ResetIterateStatus(
                        vrmIterateStatus, netOptions, document.VoltageRegulators);
                }

                // A non-null networks array selects the simulator overload that takes it.
                var status = networks != null
                    ? await simulator.RunSimulationAsync(document, workingDirectory, cancellationToken, networks)
                    : await simulator.RunSimulationAsync(document, workingDirectory, cancellationToken);

                this.ReportSimulationLog(
                    document,
                    SimulationLogItemSeverity.Info,
                    $"{Resources.SimulationAnalysisCompleteMessage} {document.DocumentName}");

                this.ReportSimulationLog(
                    document,
                    SimulationLogItemSeverity.Info,
                    $"{Resources.SimulationAnalysisStatusMessage} {status}");

                return status;
            }
            catch (OperationCanceledException)
            {
                this.ReportSimulationLog(
                    document,
                    SimulationLogItemSeverity.Info,
                    Resources.SimulationAnalysisCancelledMessage);

                // Cancellation is logged and rethrown. Other exceptions are logged and swallowed,
                // and the method then returns Failed.
                throw;
            }
            catch (Exception exception)
            {
                this.AnalyticsMonitor.TrackFeature($"Simulation.Exception: {exception.Message}");

                this.ReportSimulationLog(
                    document,
                    SimulationLogItemSeverity.Error,
                    exception.Message);

                return SimulationResultStatus.Failed;
            }
            finally
            {
                // Runs on each exit path, including the early Failed returns, to report
                // completion, mark the document modified when required and report document info.
                await Task.Delay(100, cancellationToken);
                callback?.Invoke(Resources.SimulationCompleateMessage);

                this.MarkDocumentAsModifiedIfRequired(document);

                ReportDocumentInfo(document);
            }
        }

        /// <summary>
        /// The results list is reached by casting to the concrete SimulationResultsDataModel.
        /// Entries added here are what GetPinsResult later matches by component and pin.
        /// </summary>
        public IVirtualPinResultDataModel AddVirtualPinResult(IPDNADocument document, IComponentPinDataModel model, IPinDataModel pin, double voltage, double current)
        {
            var pinResult = new VirtualPinResultDataModel(model, pin, voltage, current);
            ((SimulationResultsDataModel) document.SimulationResults).VirtualPinsResult.Add(pinResult);
            return pinResult;
        }

        /// <summary>
        /// Empties the same concrete list that AddVirtualPinResult fills.
        /// </summary>
        public void ClearVirtualPinResult(IPDNADocument document)
        {
            ((SimulationResultsDataModel)document.SimulationResults).VirtualPinsResult.Clear();
        }

        /// <summary>
        /// The sense type is tested before the plain switched-mode type, so a model that matches
        /// both takes the sense path. Regulators of any other type are left unchanged.
        /// </summary>
        public void UpdateIterateStatusFromSimulation(IPDNADocument document, IVoltageRegulatorDataModel vrmModel)
        {
            if (vrmModel is ILinearVoltageRegulatorDataModel linear)
            {
                this.UpdateLinearVrmStatus(document, linear);
            }
            else if (vrmModel is ISwitchedModeSenseVRMDataModel sense)
            {
                this.UpdateSenseVrmStatus(document, sense);
            }
            else if (vrmModel is ISwitchedModeVRMDataModel switched)
            {
                this.UpdateVrmStatus(document, switched);
            }
        }

        #endregion

        #endregion

        #region Utility Member Functions

        /// <summary>
        /// Requires at least one entry in IterationHistory; Last() throws on an empty history. Each
        /// call appends exactly one status built from the current virtual pin results.
        /// </summary>
        private void UpdateVrmStatus(IPDNADocument document, ISwitchedModeVRMDataModel switched)
        {
            var vrmModel = (SwitchedModeVoltageRegulatorDataModel)switched;
            var lastStatus = vrmModel.IterationHistory.Last();

            var newStatus = new SwitchedModeVRMStatus();
            {
                // The input voltages are averages over the terminal's pins. A terminal with no
                // pins makes Average throw, and a pin with no result makes GetPinsResult throw.
                newStatus.V1  = GetPinsResult(vrmModel, document.SimulationResults.VirtualPinsResult, vrmModel.InPlusTerminal.Pins).Select(x => x.Voltage).Average();
                newStatus.V0  = GetPinsResult(vrmModel, document.SimulationResults.VirtualPinsResult, vrmModel.InMinusTerminal.Pins).Select(x => x.Voltage).Average();
                newStatus.V2  = vrmModel.Voltage;
                // Output current is the sum of absolute pin currents, so sign does not cancel:
                // currents of -1.2 and 0.8 give I2 = 2.0.
                newStatus.I2  = (GetPinsResult(vrmModel, document.SimulationResults.VirtualPinsResult, vrmModel.OutPlusTerminal.Pins).Select(x => Math.Abs(x.Current)).Sum());
                // CalculateSwitchedModeVRMI1 receives the partly filled newStatus, so any field it
                // reads must be set above this line.
                newStatus.I1  = CalculateSwitchedModeVRMI1(newStatus, vrmModel.Efficiency);
                
                // With one prior entry, the first step size is the size of the first I1 change: a
                // last I1 of 2.0 and a new I1 of 2.5 give SmForI1 = 0.5.
                if (vrmModel.IterationHistory.Count == 1) // Create First Sm 
                {
                    newStatus.SmForI1 = Math.Abs(newStatus.I1 - lastStatus.I1);
                }
                else if (vrmModel.IterationHistory.Count > 1)
                {
                    var prevStatus = vrmModel.IterationHistory[vrmModel.IterationHistory.Count - 2];
        
                    // A negative ratio of successive I1 changes means the direction flipped. For
                    // example, a previous change of +0.4 and a new one of -0.2 give -0.5, so the
                    // step is halved; otherwise it is carried over.
                    if (((newStatus.I1 - lastStatus.I1) / (lastStatus.I1 - prevStatus.I1)) < 0) // Created in case of asymptotes.
                    {
                        newStatus.SmForI1 = lastStatus.SmForI1 / 2;
                    }
                    else
                    {
                        newStatus.SmForI1 = lastStatus.SmForI1;
                    }
                }
            }
            vrmModel.IterationHistory.Add(newStatus);
        }

        /// <summary>
        /// Same scheme as the plain switched-mode update, but V2 is derived from the sense pin
        /// voltages, and separate step sizes are kept for V2 and I1.
        /// </summary>
        private void UpdateSenseVrmStatus(IPDNADocument document, ISwitchedModeSenseVRMDataModel sense)
        {
            var vrmModel = (SwitchedModeSenseVoltageRegulatorDataModel)sense;
            var lastStatus = vrmModel.IterationHistory.Last();

            var newStatus = new SwitchedModeSenseVRMStatus();
            {
                newStatus.V1 = GetPinsResult(vrmModel, document.SimulationResults.VirtualPinsResult, vrmModel.InPlusTerminal.Pins).Select(x => x.Voltage).Average();
                newStatus.V0 = GetPinsResult(vrmModel, document.SimulationResults.VirtualPinsResult, vrmModel.InMinusTerminal.Pins).Select(x => x.Voltage).Average();
                newStatus.VSh = GetPinsResult(vrmModel, document.SimulationResults.VirtualPinsResult, vrmModel.SensePlusTerminal.Pins).Select(x => x.Voltage).Average();
                newStatus.VSl = GetPinsResult(vrmModel, document.SimulationResults.VirtualPinsResult, vrmModel.SenseMinusTerminal.Pins).Select(x => x.Voltage).Average();
                newStatus.VSet = vrmModel.Voltage;

                // V2 comes from the sense voltages, VSet and the previous status, so the sense
                // fields must be filled in before this call.
                newStatus.V2 = CalculateSwitchedModeVRMV2(newStatus, lastStatus);

                newStatus.I2 = (GetPinsResult(vrmModel, document.SimulationResults.VirtualPinsResult, vrmModel.OutPlusTerminal.Pins).Select(x => Math.Abs(x.Current)).Sum());
                newStatus.I1 = CalculateSwitchedModeVRMI1(newStatus, vrmModel.Efficiency);

                // The first step sizes are the absolute changes in V2 and I1 from the previous
                // entry.
                if (vrmModel.IterationHistory.Count == 1)  // Create First Sm 
                {
                    newStatus.SmForV2 = Math.Abs(newStatus.V2 - lastStatus.V2);
                    newStatus.SmForI1 = Math.Abs(newStatus.I1 - lastStatus.I1);
                }
                else if (vrmModel.IterationHistory.Count > 1)
                {
                    var prevStatus = vrmModel.IterationHistory[vrmModel.IterationHistory.Count - 2];

                    // Halves the V2 step when the V2 change reverses direction between iterations,
                    // as is done for I1 below.
                    if (((newStatus.V2 - lastStatus.V2)/ (lastStatus.V2 - prevStatus.V2)) < 0 ) // Created in case of asymptotes.
                    {
                        newStatus.SmForV2 = lastStatus.SmForV2 / 2;
                    }
                    else
                    {
                        newStatus.SmForV2 = lastStatus.SmForV2;
                    }

                    if (((newStatus.I1 - lastStatus.I1) / (lastStatus.I1 - prevStatus.I1)) < 0) // Created in case of asymptotes.
                    {
                        newStatus.SmForI1 = lastStatus.SmForI1 / 2;
                    }
                    else
                    {
                        newStatus.SmForI1 = lastStatus.SmForI1;
                    }
                }

                // With efficiency disabled, I1 is replaced by the fixed current only after the
                // step sizes are computed, so SmForI1 still reflects the calculated I1 change.
                if (vrmModel.EnableEfficiency == false)
                {
                    newStatus.I1 = vrmModel.FixedCurrent;
                }
            }

            vrmModel.IterationHistory.Add(newStatus);
        }

        /// <summary>
        /// The linear regulator's next status comes from averaged input and reference pin voltages,
        /// and its step size Sm follows the change in Vin.
        /// </summary>
        private void UpdateLinearVrmStatus(IPDNADocument document, ILinearVoltageRegulatorDataModel linear)
        {
            var vrmModel = (LinearVoltageRegulatorDataModel)linear;
            var voltageRegulatorSetV = vrmModel.Voltage;
            var voltageRegulatorLastStatus = vrmModel.IterationHistory.Last();

            // Distinct drops repeated result objects before averaging, so a pin result collected
            // twice is not counted twice.
            var refPinResults = GetPinsResult(vrmModel, document.SimulationResults.VirtualPinsResult, linear.RefTerminal.Pins).Distinct();
            var inPinResults = GetPinsResult(vrmModel, document.SimulationResults.VirtualPinsResult, linear.InTerminal.Pins).Distinct();

            var newStatus = new LinearVRMStatus
            {
                Vin = inPinResults.Average(x => x.Voltage),
                VRef = refPinResults.Average(x => x.Voltage)
            };

            // For example, Vin 5.0, VSet 3.3 and VRef 0.1 give V2 = 1.6.
            newStatus.V2 = newStatus.Vin - voltageRegulatorSetV - newStatus.VRef; //V2^(k+1) = Vin^(k+1) - VSet - VRef^(k) 
            newStatus.VSet = voltageRegulatorSetV;

            if (vrmModel.IterationHistory.Count == 1) // Create First Sm 
            {
                // The first step size is the first change in Vin: a Vin going from 5.0 to 4.8
                // gives Sm = 0.2.
                newStatus.Sm = Math.Abs(newStatus.Vin - voltageRegulatorLastStatus.Vin);
            }
            else if (vrmModel.IterationHistory.Count > 1)
            {
                var prevStatus = vrmModel.IterationHistory[vrmModel.IterationHistory.Count - 2];

                // A negative aSm means Vin changed direction between the last two iterations, so
                // the step is halved; otherwise it is kept.
                var aSm = (newStatus.Vin - voltageRegulatorLastStatus.Vin) / (voltageRegulatorLastStatus.Vin - prevStatus.Vin);

                if (aSm < 0) // Created in case of asymptotes.
                {
                    newStatus.Sm = voltageRegulatorLastStatus.Sm / 2;
                }
                else
                {
                    newStatus.Sm = voltageRegulatorLastStatus.Sm;
                }
            }

            vrmModel.IterationHistory.Add(newStatus);
        }
        #endregion

        #region Utility Member Functions

        /// <summary>
        /// Collects, for each pin in order, every virtual pin result whose component and pin both
        /// match. Several matches for one pin are all kept, so callers that average will weight
        /// that pin more. Throws if any pin has no result, so no partial list is returned.
        /// </summary>
        private IEnumerable<IVirtualPinResultDataModel> GetPinsResult(IComponentPinDataModel pinModel, IEnumerable<IVirtualPinResultDataModel> pinResults, IEnumerable<IPinDataModel> pins)
        {
            List<IVirtualPinResultDataModel> results = new List<IVirtualPinResultDataModel>();

            // Materialised once so the per-pin filter below does not re-enumerate the source for
            // every pin.
            IVirtualPinResultDataModel[] pinResultsArray = pinResults as IVirtualPinResultDataModel[] ?? pinResults.ToArray();

            foreach (IPinDataModel pin in pins)
            {
                IVirtualPinResultDataModel[] result =
                    pinResultsArray
                        .Where(virtualPinResult =>
                                   virtualPinResult.ComponentPin.Equals(pinModel) &&
                                   virtualPinResult.Pin.Equals(pin)).ToArray();

                if (result.Any())
                {
                    results.AddRange(result);
                }
                else
                {
                    // The message names the pin's descriptor, showing which pin is missing from
                    // the simulation output.
                    throw new Exception(string.Format(Resources.ResultForPinNotFoundException, pin.Descriptor));
                }
            }

            return results;
        }
        #endregion
    }
}
