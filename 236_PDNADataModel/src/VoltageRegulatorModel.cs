/*
 * Abstract base for voltage regulators. It holds the set output voltage, output resistance,
 * current limits, and input and output networks, and declares the iteration protocol and the
 * terminal roles each regulator type fills in. ResetIterateStatus seeds the state and must precede
 * UpdateIterateStatusFromSimulation, which records one simulation's measurements.
 * AdjustIterateStatusForNextSimulation then limits the change, while IsStablelized and
 * GetChangeRatio report convergence. IsValid requires both networks and all four role terminals to
 * be set and valid.
 */
using System;
using PDNA.Common;
using System.Collections.Generic;
using System.ComponentModel;

namespace PDNA.DataModel
{
    public abstract class VoltageRegulatorModel : CompPinModel
    {
        private NetworkModel inNetwork;
        private NetworkModel outNetwork;
        private double voltageParameter;
        private double resistanceParameter;
        private double maxCurrentCriteria;
        private double maxPowerPinsCurrentCriteria;

        public abstract bool IsIterative();

        public abstract bool IsStablelized();

        /// <summary>
        /// Each tuple pairs a net name with its nominal voltage; implementations use these to seed
        /// the input voltages.
        /// </summary>
        public abstract void ResetIterateStatus(IEnumerable<Tuple<string, double>> netNorminalVoltage, IEnumerable<VoltageRegulatorModel> vrms);
        public abstract void UpdateIterateStatusFromSimulation(IEnumerable<VirtualPinResult> pinsResult);
        public abstract void AdjustIterateStatusForNextSimulation();
        public abstract double GetChangeRatio();

        /// <summary>
        /// Role accessors may return null when a terminal is unset, and IsValid rejects that case.
        /// </summary>
        public abstract TerminalModel? GetSourceOut();

        public abstract TerminalModel? GetSourceRef();

        public abstract TerminalModel? GetLoadIn();

        public abstract TerminalModel? GetLoadRef();

        [DisplayName("Vout")]
        [ParameterType(ParameterType.Voltage)]
        [ParameterCategory(ParameterCategory.SimulationInput)]
        public double VoltageParameter
        {
            get => voltageParameter;
            set => SetProperty(ref voltageParameter, value);
        }

        [DisplayName("Rout")]
        [ParameterType(ParameterType.Resistance)]
        [ParameterCategory(ParameterCategory.SimulationInput)]
        public double ResistanceParameter
        {
            get => resistanceParameter;
            set => SetProperty(ref resistanceParameter, value);
        }
        [DisplayName("Iout(Max)")]
        [ParameterType(ParameterType.Current)]
        [ParameterCategory(ParameterCategory.SimulationLimit)]
        public double MaxCurrentCriteria
        {
            get => maxCurrentCriteria;
            set => SetProperty(ref maxCurrentCriteria, value);
        }

        [DisplayName("Max Pin Current")]
        [ParameterType(ParameterType.Current)]
        [ParameterCategory(ParameterCategory.SimulationLimit)]
        public double MaxPowerPinsCurrentCriteria
        {
            get => maxPowerPinsCurrentCriteria;
            set => SetProperty(ref maxPowerPinsCurrentCriteria, value);
        }

        /// <summary>
        /// A plain auto-property that, unlike the others, does not go through SetProperty.
        /// </summary>
        public double MaxGndPinsCurrentCriteria { get; set; }

        [ParameterCategory(ParameterCategory.SimulationInput)]
        public NetworkModel? InNetwork
        {
            get => inNetwork;
            set => SetProperty(ref inNetwork, value);
        }
        [ParameterCategory(ParameterCategory.SimulationInput)]
        public NetworkModel? OutNetwork
        {
            get => outNetwork;
            set => SetProperty(ref outNetwork, value);
        }
        /// <summary>
        /// Matches simulation pin results to the given pins by delegating to CompPinResultUtils
        /// with this model.
        /// </summary>
        protected IEnumerable<VirtualPinResult> GetPinsResult(IEnumerable<VirtualPinResult> pinsResult, IEnumerable<PinObject> pins)
        {
            return CompPinResultUtils.GetPinsResult(this, pinsResult, pins);
        }
        public override bool IsValid()
        {
            // Checks run in order and stop at the first failure, so IsValid is never called on a
            // null terminal.
            if (InNetwork == null) return false;
            if (OutNetwork == null) return false;
            if (GetSourceOut() == null) return false;
            if (!GetSourceOut().IsValid()) return false;
            if (GetSourceRef() == null) return false;
            if (!GetSourceRef().IsValid()) return false;
            if (GetLoadIn() == null) return false;
            if (!GetLoadIn().IsValid()) return false;
            if (GetLoadRef() == null) return false;
            if (!GetLoadRef().IsValid()) return false;
            return true;
        }

    }
}
