/*
 * Shared base for switched-mode regulators. It holds the efficiency settings and the four
 * terminals, and maps them onto the regulator's source and load roles. Terminals are stored by
 * kind through GetTerminal and SetTerminal rather than in fields of this class. The output
 * resistance is spread over the output pins when the per-pin resistance is derived.
 */
using PDNA.Common;
using System.ComponentModel;
using System.Linq;

namespace PDNA.DataModel
{
    public abstract class SwitchedModeVRMModelBase : VoltageRegulatorModel
    {
        private bool enableEfficiency;
        [DisplayName("Enable Efficiency")]
        [ParameterCategory(ParameterCategory.SimulationInput)]
        public bool EnableEfficiency
        {
            get => enableEfficiency;
            set => SetProperty(ref enableEfficiency, value);
        }
        /// <summary>
        /// Used as a divisor in CalculateI1, so a zero efficiency makes the computed input current
        /// infinite or NaN.
        /// </summary>
        private double efficiencyParameter;
        [DisplayName("Efficiency")]
        [ParameterType(ParameterType.Percentage)]
        [ParameterCategory(ParameterCategory.SimulationInput)]
        public double EfficiencyParameter
        {
            get => efficiencyParameter;
            set => SetProperty(ref efficiencyParameter, value);
        }
        /// <summary>
        /// Used as the input current when EnableEfficiency is false.
        /// </summary>
        private double fixedCurrentParameter;
        [DisplayName("Fix Input Current")]
        [ParameterType(ParameterType.Current)]
        [ParameterCategory(ParameterCategory.SimulationInput)]
        public double FixedCurrentParameter
        {
            get => fixedCurrentParameter;
            set => SetProperty(ref fixedCurrentParameter, value);
        }
        [ParameterCategory(ParameterCategory.SimulationInput)]
        public TerminalModel? InPlusTerminal
        {
            get => GetTerminal(TerminalKind.InPlus);
            set => SetTerminal(TerminalKind.InPlus, value);
        }

        [ParameterCategory(ParameterCategory.SimulationInput)]
        public TerminalModel? InMinusTerminal
        {
            get => GetTerminal(TerminalKind.InMinus);
            set => SetTerminal(TerminalKind.InMinus, value);
        }

        [ParameterCategory(ParameterCategory.SimulationInput)]
        public TerminalModel? OutPlusTerminal
        {
            get => GetTerminal(TerminalKind.OutPlus);
            set => SetTerminal(TerminalKind.OutPlus, value);
        }

        [ParameterCategory(ParameterCategory.SimulationInput)]
        public TerminalModel? OutMinusTerminal
        {
            get => GetTerminal(TerminalKind.OutMinus);
            set => SetTerminal(TerminalKind.OutMinus, value);
        }

        /// <summary>
        /// The input pair serves as the load terminals and the output pair as the source terminals.
        /// </summary>
        public override TerminalModel? GetLoadIn()
        {
            return InPlusTerminal;
        }

        public override TerminalModel? GetLoadRef()
        {
            return InMinusTerminal;
        }

        public override TerminalModel? GetSourceOut()
        {
            return OutPlusTerminal;
        }

        public override TerminalModel? GetSourceRef()
        {
            return OutMinusTerminal;
        }
        /// <summary>
        /// Divides the output resistance by the sum of the reciprocal pin counts; for example, 0.01
        /// ohm with 4 output and 4 reference pins gives 0.01 / 0.5 = 0.02. A terminal with no pins
        /// contributes infinity, which makes the result 0.
        /// </summary>
        public override double CalculateRPinValue()
        {
            return ResistanceParameter / (1.0 / GetSourceOut().Pins.Count() + 1.0 / GetSourceRef().Pins.Count());
        }

    }
}
