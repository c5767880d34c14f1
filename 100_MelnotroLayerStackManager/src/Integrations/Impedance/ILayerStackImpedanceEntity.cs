/*
 * Impedance profile and trace entity: profile name, type, target impedance and tolerance, trace
 * geometry, coating and plane distances, calculation mode and the calculated impedance, delay,
 * inductance and capacitance. Many settable values pair with a read-only Can flag, such as
 * TraceWidth with CanEditWidth and UseSolderMask with CanUseSolderMask. Calculation state is
 * exposed through IsCalculatorRunning, IsCalculatorTimeout and IsResultOutdated alongside
 * RunImpedanceCalculator.
 */
namespace Melnotro.LayerStackManager.Integrations.Impedance
{
    using System;

    using Melnotro.Data.Dimensional;
    using Melnotro.Infrastructure.Validation;
    using Melnotro.ImpedanceCalculator;

    public interface ILayerStackImpedanceEntity : ILayerStackEntity
    {
        bool IsTransmissionLineEnabled { get; }

        bool IsTransmissionLineSelected { get; }

        string Name { get; set; }

        ImpedanceProfileType Type { get; set; }

        ElectricResistanceValue Impedance { get; set; }

        new ImpedanceProfileType[] ProfileTypes { get; }

        RelativePercentValue Tolerance { get; set; }

        bool IsImpedanceProfileSelected { get; }

        bool CanEditImpedance { get; }

        RelativePercentValue? ImpedanceError { get; set; }

        LengthValue? TraceWidth { get; set; }

        LengthValue? TraceThickness { get; }

        LengthValue? CoatedHeight1 { get; set; }

        LengthValue? CoatedHeight2 { get; set; }

        LengthValue? ClearanceToPlane { get; set; }

        bool CanEditWidth { get; }

        new DimensionlessValue? EtchFactor { get; set; }

        LengthValue? TraceGap { get; set; }

        bool CanEditGap { get; }

        TLConfig TLConfig { get; }

        bool CanUseSurfaceFinish { get; }

        bool UseSurfaceFinish { get; set; }

        bool CanUseSolderMask { get; }

        bool UseSolderMask { get; set; }

        bool CanEditTraceInverted { get; }

        bool TraceInverted { get; set; }

        new TLCalculationMode CalcMode { get; set; }

        ElectricResistanceValue? TransmissionImpedance { get; set; }

        ElectricResistanceValue? TransmissionImpedanceCommon { get; set; }

        PropagationDelayValue? PropagationDelay { get; set; }

        CalculationModeItem[] AvailableCalculationModes { get; }

        ElectricInductancePerUnitLengthValue? Inductance { get; set; }

        ElectricCapacitancePerUnitLengthValue? Capacitance { get; set; }

        /// <summary>
        /// Two separate validation results: one for the profile and one for the trace impedance.
        /// </summary>
        IValidationResult ImpedanceProfileValidationResults { get; }

        IValidationResult TraceImpedanceValidationResults { get; }

        bool IsCalculatorTimeout { get; }

        bool IsCalculatorRunning { get; }

        void RunImpedanceCalculator();

        bool IsResultOutdated { get; }

        bool IsDataChanging { get; set; }
    }
}
