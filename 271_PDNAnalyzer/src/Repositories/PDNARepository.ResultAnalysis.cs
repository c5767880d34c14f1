/*
 * Turns component pin models into typed result objects and fills them in from solved virtual pin
 * results. CalculateResultForPinModel picks the result class from the pin's DeviceType; for
 * regulators it also checks whether the analyzed network is the regulator's output network.
 * AnalyzeResult then dispatches on the result's interface to a per-kind method. Each method reads
 * pin voltages and currents through GetPinsResult and writes actual values, margins and
 * percentages onto the result. Sources share CalculateSourceResult and loads go through
 * CalculateLoadResult. Pin detail entries are appended with AddRange, so each analysis call adds
 * new entries to the result's list.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Objects;
using PDNAnalyzer.DataModel.Results;
using PDNAnalyzer.UI.Infrastructure;

#endregion

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        /// <summary>
        /// Returns null when the DeviceType has no case here. It also returns null when a fake
        /// voltage regulator wraps a device type other than the three regulator kinds, because that
        /// path reaches the break. The null-forgiving operator only silences the compiler, so
        /// callers receive a real null.
        /// </summary>
        private IComponentPinResultDataModel CalculateResultForPinModel(INetworkDataModel network, IComponentPinDataModel pinModel)
        {
            switch (pinModel.DeviceType)
            {
                case DeviceType.VoltageSource:
                    {
                        // A voltage-source pin of this class wraps another pin. The result class
                        // is chosen by the wrapped pin's DeviceType, and both the wrapped model
                        // and the wrapper are passed to the constructor.
                        if (pinModel is FakeVoltageRegulatorDataModel fake)
                        {
                            switch (fake.OriginalComponentPinDataModel.DeviceType)
                            {
                                case DeviceType.LinearVoltageRegulator:
                                    {
                                        return new FakeLinearVRMSourceResultDataModel(
                                            (ILinearVoltageRegulatorDataModel)fake.OriginalComponentPinDataModel, pinModel);
                                    }
                                case DeviceType.SMPSVoltageRegulator:
                                    {
                                        return new FakeSwitchedModeVRMSourceResultDataModel(
                                            (ISwitchedModeVRMDataModel)fake.OriginalComponentPinDataModel, pinModel);
                                    }
                                case DeviceType.SMPSSenseVoltageRegulator:
                                    {
                                        return new FakeSwitchedModeSenseVRMSourceResultDataModel(
                                            (ISwitchedModeSenseVRMDataModel)fake.OriginalComponentPinDataModel, pinModel);
                                    }
                            }
                        }
                        else
                        {
                            // Any other voltage-source pin is cast directly to
                            // IBatterySourceDataModel, so a voltage source of another type throws
                            // InvalidCastException here.
                            return new VoltageSourceResultDataModel((IBatterySourceDataModel)pinModel);
                        }

                        break;
                    }
                case DeviceType.LinearVoltageRegulator:
                    {
                        // The same regulator yields a source result on its output network and a
                        // load result on any other network. For example, it is a load when the
                        // input network is analyzed.
                        if (IsSourceInNetworkOrBattery(network, pinModel))
                            return new LinearVRMSourceResultDataModel((ILinearVoltageRegulatorDataModel)pinModel);

                        return new LinearVRMLoadResultDataModel((ILinearVoltageRegulatorDataModel)pinModel);
                    }
                case DeviceType.SMPSVoltageRegulator:
                    {
                        if (IsSourceInNetworkOrBattery(network, pinModel))
                            return new SwitchedModeVRMSourceResultDataModel((ISwitchedModeVRMDataModel)pinModel);

                        return new SwitchedModeVRMLoadResultDataModel((ISwitchedModeVRMDataModel)pinModel);
                    }
                case DeviceType.SMPSSenseVoltageRegulator:
                    {
                        if (IsSourceInNetworkOrBattery(network, pinModel))
                            return new SwitchedModeSenseVRMSourceResultDataModel((ISwitchedModeSenseVRMDataModel)pinModel);

                        return new SwitchedModeSenseVRMLoadResultDataModel((ISwitchedModeSenseVRMDataModel)pinModel);
                    }
                // These casts assume the model class matches its DeviceType; a mismatch throws
                // InvalidCastException instead of returning null.
                case DeviceType.ICCurrent:
                    return new CurrentLoadResultDataModel((ICurrentLoadDataModel)pinModel);
                case DeviceType.Resistor:
                    return new ResistorLoadResultDataModel((IResistorLoadDataModel)pinModel);
                case DeviceType.SeriesElement:
                    return new SeriesElementResultDataModel((ISeriesElementDataModel)pinModel);
            }

            return null!;
        }

        /// <summary>
        /// Batteries always count as sources. A regulator counts only when its OutNetwork equals
        /// the given network, and every other model returns false.
        /// </summary>
        private bool IsSourceInNetworkOrBattery(INetworkDataModel network, IComponentPinDataModel model)
        {
            if (model is IBatterySourceDataModel)
                return true;

            return model is IVoltageRegulatorDataModel regulator && regulator.OutNetwork.Equals(network);
        }

        /// <summary>
        /// C# takes the first matching case, so a result that implements several of these
        /// interfaces is handled by the earliest one. The sense variants are listed ahead of the
        /// broader switched-mode source and regulator-load cases. Each case casts to a concrete
        /// class, and results that match no case are left unchanged.
        /// </summary>
        private void AnalyzeResult(IComponentPinResultDataModel compPinResult, IVirtualPinResultDataModel[] pinResults)
        {
            switch (compPinResult)
            {
                case ICurrentLoadResultDataModel currentLoadResult:
                    AnalyzeCurrentLoadResult((CurrentLoadResultDataModel)currentLoadResult, pinResults);
                    break;
                case ILinearVRMSourceResultDataModel linearVrmSourceResult:
                    AnalyzeLinearVrmSourceResult((LinearVRMSourceResultDataModel)linearVrmSourceResult, pinResults);
                    break;
                case IResistorLoadResultDataModel resistorLoadResult:
                    AnalyzeResistorLoadResult((ResistorLoadResultDataModel)resistorLoadResult, pinResults);
                    break;
                case ISeriesElementResultDataModel seriesElementResult:
                    AnalyzeSeriesElementResult((SeriesElementResultDataModel)seriesElementResult, pinResults);
                    break;
                case ISwitchedModeSenseVRMSourceResultDataModel switchedModeSenseVrmSourceResult:
                    AnalyzeSwitchedModeSenseVrmSourceResult((SwitchedModeSenseVRMSourceResultDataModel)switchedModeSenseVrmSourceResult, pinResults);
                    break;
                case ISwitchedModeVRMSourceResultDataModel switchedModeVrmSourceResult:
                    AnalyzeSwitchedModeVrmSourceResult((SwitchedModeVRMSourceResultDataModel)switchedModeVrmSourceResult, pinResults);
                    break;
                case IVoltageSourceResultDataModel voltageSourceResult:
                    AnalyzeVoltageSourceResult((VoltageSourceResultDataModel)voltageSourceResult, pinResults);
                    break;
                case ISwitchedModeSenseVRMLoadResultDataModel switchedModeSenseVrmLoadResult:
                    AnalyzeSwitchedModeSenseVrmLoadResult((SwitchedModeSenseVRMLoadResultDataModel)switchedModeSenseVrmLoadResult, pinResults);
                    break;
                case IVoltageRegulatorLoadResultDataModel voltageRegulatorResult:
                    AnalyzeVoltageRegulatorLoadResult((VRMLoadResultDataModel)voltageRegulatorResult, pinResults);
                    break;
            }
        }

        private void AnalyzeSwitchedModeSenseVrmLoadResult(SwitchedModeSenseVRMLoadResultDataModel switchedModeLoadResult, IVirtualPinResultDataModel[] pinResults)
        {
            CalculateLoadResult(switchedModeLoadResult, pinResults, switchedModeLoadResult.VrmModel.LoadIn, switchedModeLoadResult.VrmModel.LoadRef);
            // Sums the signed currents on the regulator's SourceOut pins, as seen from this
            // component pin, and takes the magnitude of the total.
            double outputCurrent = Math.Abs(GetPinsResult(
                 switchedModeLoadResult.ComponentPin, pinResults, switchedModeLoadResult.VrmModel.SourceOut.Pins)
                .Select(x => x.Current)
                .Sum());

            // This value is replaced at the end of the method by a power figure that includes the
            // sense resistance.
            switchedModeLoadResult.ActualPower = switchedModeLoadResult.VrmModel.Voltage * outputCurrent;
            var sourceModel = switchedModeLoadResult.ComponentPin as ISwitchedModeSenseVRMDataModel;
            // Materialized because the out results are enumerated twice, once for the voltage
            // average and once for the current sum. Average throws InvalidOperationException if no
            // pin results match.
            var sourceOutPinResults = GetPinsResult(sourceModel, pinResults, sourceModel.SourceOut.Pins).ToArray();
            var sourceRefPinResults = GetPinsResult(sourceModel, pinResults, sourceModel.SourceRef.Pins);
            var avgOutVoltage = sourceOutPinResults.Select(x => x.Voltage).Average();
            var refVoltage = sourceRefPinResults.Select(x => x.Voltage).Average();
            // Example: an average out voltage of 1.20 V and a ref voltage of 0.05 V give 1.15 V.
            var vrmActualOutputVoltage = Math.Abs(avgOutVoltage - refVoltage);
            var vrmActualOutputCurrent = Math.Abs(sourceOutPinResults.Select(x => x.Current).Sum());

            // Adds the I·R drop across the sense resistance to the measured output voltage before
            // multiplying by the current. Example: 1.15 V, 2 A and 0.01 Ω give (1.15 + 0.02) · 2 =
            // 2.34 W.
            switchedModeLoadResult.ActualPower = (vrmActualOutputVoltage + vrmActualOutputCurrent * sourceModel.Resistance) * vrmActualOutputCurrent;
        }

        private void AnalyzeVoltageSourceResult(VoltageSourceResultDataModel voltageSourceResult, IVirtualPinResultDataModel[] pinResults)
        {
            CalculateSourceResult(voltageSourceResult, pinResults,
                voltageSourceResult.VoltageSource.PowerTerminal, voltageSourceResult.VoltageSource.GroundTerminal);
        }

        private void AnalyzeVoltageRegulatorLoadResult(VRMLoadResultDataModel voltageRegulatorResult, IVirtualPinResultDataModel[] pinResults)
        {
            CalculateLoadResult(voltageRegulatorResult, pinResults, voltageRegulatorResult.VrmModel.LoadIn, voltageRegulatorResult.VrmModel.LoadRef);
            double outputCurrent = Math.Abs(GetPinsResult(
                 voltageRegulatorResult.ComponentPin, pinResults, voltageRegulatorResult.VrmModel.SourceOut.Pins)
                .Select(x => x.Current)
                .Sum());

            // Uses the nominal VrmModel.Voltage rather than a measured voltage. Example: 3.3 V
            // with SourceOut pin currents of 1.5 A and 0.5 A gives 6.6 W.
            voltageRegulatorResult.ActualPower = voltageRegulatorResult.VrmModel.Voltage * outputCurrent;
        }

        private void AnalyzeSwitchedModeVrmSourceResult(SwitchedModeVRMSourceResultDataModel switchedVrmResult, IVirtualPinResultDataModel[] pinResults)
        {
            // Switched-mode regulators report on their SourceOut terminal measured against
            // SourceRef.
            CalculateSourceResult(switchedVrmResult, pinResults, 
                switchedVrmResult.SwitchedModeVRM.SourceOut, switchedVrmResult.SwitchedModeVRM.SourceRef);
        }

        private void AnalyzeSwitchedModeSenseVrmSourceResult(SwitchedModeSenseVRMSourceResultDataModel senseVrmResult, IVirtualPinResultDataModel[] pinResults)
        {
            CalculateSourceResult(senseVrmResult, pinResults,
                senseVrmResult.SwitchedModeSenseVRM.SourceOut, senseVrmResult.SwitchedModeSenseVRM.SourceRef);
        }

        private void AnalyzeSeriesElementResult(SeriesElementResultDataModel seriesResult, IVirtualPinResultDataModel[] pinResults)
        {
            var inPinResults = GetPinsResult(
                seriesResult.ComponentPin, pinResults, seriesResult.SeriesElement.InTerminal.Pins).ToArray();

            var outPinResults = GetPinsResult(
                seriesResult.ComponentPin, pinResults, seriesResult.SeriesElement.OutTerminal.Pins).ToArray();

            // Current is taken from the In terminal only, as the magnitude of the summed signed
            // pin currents.
            seriesResult.ActualCurrent = Math.Abs(inPinResults.Select(virtualPinResult => virtualPinResult.Current).Sum());
            double inActualVoltage = inPinResults.Select(x => x.Voltage).Average();
            double outActualVoltage = outPinResults.Select(x => x.Voltage).Average();
            seriesResult.ActualVoltage = Math.Abs(inActualVoltage - outActualVoltage);
            // Example: MaxCurrentCriteria of 3 A and an actual current of 2.4 A give a margin of
            // 0.6 A and a percent value of 0.2. The percent value is stored as a fraction, not
            // multiplied by 100.
            seriesResult.CurrentMargin = seriesResult.MaxCurrentCriteria - seriesResult.ActualCurrent;

            // double.Epsilon is the smallest positive double, so this only rules out a zero
            // criterion. In that case CurrentMarginInPercent keeps its prior value.
            if (Math.Abs(seriesResult.MaxCurrentCriteria) > double.Epsilon)
            {
                seriesResult.CurrentMarginInPercent = seriesResult.CurrentMargin / seriesResult.MaxCurrentCriteria;
            }

            // Series elements pass false for the last argument, while source results pass true.
            seriesResult.PinDetailResults.AddRange(BuildTerminalPinsDetailsResults(seriesResult, seriesResult.SeriesElement.InTerminal, inPinResults, false));
            seriesResult.PinDetailResults.AddRange(BuildTerminalPinsDetailsResults(seriesResult, seriesResult.SeriesElement.OutTerminal, outPinResults, false));
        }

        private void AnalyzeResistorLoadResult(ResistorLoadResultDataModel resistorLoad, IVirtualPinResultDataModel[] pinResults)
        {
            CalculateLoadResult(resistorLoad, pinResults, resistorLoad.ResistorLoad.PowerTerminal, resistorLoad.ResistorLoad.GroundTerminal);
        }

        private void AnalyzeLinearVrmSourceResult(LinearVRMSourceResultDataModel linearVrmSource, IVirtualPinResultDataModel[] pinResults)
        {
            // Must run first because it sets ActualOutputCurrent, which the Vout dissipation below
            // uses.
            CalculateSourceResult(linearVrmSource, pinResults,
                linearVrmSource.LinearVRM.OutTerminal, linearVrmSource.LinearVRM.RefTerminal);

            // For a fake regulator result, the out and ref pins are looked up from the wrapped
            // original pin. The input pins are still looked up from ComponentPin.
            var pin = linearVrmSource switch
            {
                FakeLinearVRMSourceResultDataModel fakeVrm => fakeVrm.OriginalComponentPin,
                _ => linearVrmSource.ComponentPin
            };

            // Distinct drops repeated pin results before averaging and summing, so a pin found
            // twice is counted once.
            var outputPinResults = GetPinsResult(
                pin, pinResults, linearVrmSource.LinearVRM.OutTerminal.Pins).Distinct().ToArray();

            var refPinResults = GetPinsResult(
                pin, pinResults, linearVrmSource.LinearVRM.RefTerminal.Pins).Distinct().ToArray();
            
            // Unlike CalculateSourceResult, the magnitudes of the out and ref averages are taken
            // separately here rather than the magnitude of their difference.
            var avgOutVoltage = Math.Abs(outputPinResults.Average(x => x.Voltage));
            var avgRefVoltage = Math.Abs(refPinResults.Average(x => x.Voltage));
            var inputVoltage = Math.Abs(GetPinsResult(
                linearVrmSource.ComponentPin, pinResults, linearVrmSource.LinearVRM.InTerminal.Pins).Distinct().Average(x => x.Voltage));

            // Clamped at zero so an output above the input adds no negative dissipation. Example:
            // Vin 5 V, Vout 3.3 V and 1 A give 1.7 W.
            double powerDissipationOnVout = (inputVoltage - avgOutVoltage) * linearVrmSource.ActualOutputCurrent;
            if(powerDissipationOnVout < 0d)
                powerDissipationOnVout = 0;

            // Ground-path dissipation uses the magnitude of the summed ref pin currents. Example:
            // Vin 5 V, Vref 0 V and 0.005 A give 0.025 W, so the total becomes 1.725 W.
            double powerDissipationOnGnd = (inputVoltage - avgRefVoltage) * Math.Abs(refPinResults.Sum(x => x.Current));
            if (powerDissipationOnGnd < 0d)
                powerDissipationOnGnd = 0;

            linearVrmSource.ActualPowerDissipation = powerDissipationOnVout + powerDissipationOnGnd;

            // Example: a 2 W criterion less 1.725 W leaves a margin of 0.275 W, which is 0.1375 as
            // a fraction.
            linearVrmSource.PowerMargin = linearVrmSource.LinearVRM.MaxPowerDissipationCriteria - linearVrmSource.ActualPowerDissipation;

            if (Math.Abs(linearVrmSource.LinearVRM.MaxPowerDissipationCriteria) > double.Epsilon)
            {
                linearVrmSource.PowerMarginInPercent = linearVrmSource.PowerMargin / linearVrmSource.LinearVRM.MaxPowerDissipationCriteria;
            }
        }

        private void CalculateSourceResult(SourceResultDataModel sourceResult, IVirtualPinResultDataModel[] pinResults,
            ITerminalDataModel outTerminal, ITerminalDataModel refTerminal)
        {
            // Pins are resolved against the pin returned by GetComponentPinFromSourceResult rather
            // than directly against ComponentPin.
            var componentPin = GetComponentPinFromSourceResult(sourceResult);

            // Materialized because each array is enumerated more than once and is also passed on
            // to the pin detail builder.
            var outPinResults = GetPinsResult(componentPin, pinResults, outTerminal.Pins).ToArray();
            var refPinResults = GetPinsResult(componentPin, pinResults, refTerminal.Pins).ToArray();

            var avgOutVoltage = outPinResults.Average(x => x.Voltage);
            var avgRefVoltage = refPinResults.Average(x => x.Voltage);
            // Example: an average out voltage of 3.28 V and an average ref voltage of 0.02 V give
            // 3.26 V.
            sourceResult.ActualOutputVoltage = Math.Abs(avgOutVoltage - avgRefVoltage);

            sourceResult.ActualOutputCurrent = Math.Abs(outPinResults
                .Select(x => x.Current)
                .Sum());

            // The peak magnitude over every pin of the component, not just the out terminal. Max
            // throws InvalidOperationException when there are no pin results.
            sourceResult.ActualMaxPinCurrent = GetPinsResult(componentPin, pinResults, componentPin.AllPins).Max(x => Math.Abs(x.Current));
            // Two separate checks are made: total output current against MaxCurrentCriteria, and
            // the largest single pin current against MaxPinCurrentCriteria. Each percent value is
            // set only when its criterion is nonzero.
            sourceResult.CurrentMargin = sourceResult.MaxCurrentCriteria - sourceResult.ActualOutputCurrent;

            if (Math.Abs(sourceResult.MaxCurrentCriteria) > double.Epsilon)
            {
                sourceResult.CurrentMarginInPercent = sourceResult.CurrentMargin / sourceResult.MaxCurrentCriteria;
            }

            sourceResult.PinCurrentMargin = sourceResult.MaxPinCurrentCriteria - sourceResult.ActualMaxPinCurrent;

            if (Math.Abs(sourceResult.MaxPinCurrentCriteria) > double.Epsilon)
            {
                sourceResult.PinCurrentMarginInPercent = sourceResult.PinCurrentMargin / sourceResult.MaxPinCurrentCriteria;
            }

            // Out terminal details are appended before ref terminal details.
            sourceResult.PinDetailResults.AddRange(BuildTerminalPinsDetailsResults(sourceResult, outTerminal, outPinResults, true));
            sourceResult.PinDetailResults.AddRange(BuildTerminalPinsDetailsResults(sourceResult, refTerminal, refPinResults, true));
        }
    }
}
