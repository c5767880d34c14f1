/*
 * Common base for switched-mode regulator models: terminals are stored by TerminalKind through
 * GetTerminal and SetTerminal, and the inherited roles map the input pair to LoadIn and LoadRef
 * and the output pair to SourceOut and SourceRef.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.DataModel
{
    internal abstract class SwitchedModeVoltageRegulatorBaseDataModel : VoltageRegulatorDataModel
    {
        public bool EnableEfficiency { get; set; }

        public double Efficiency { get; set; }

        public double FixedCurrent { get; set; }

        public ITerminalDataModel InPlusTerminal
        {
            get => GetTerminal(TerminalKind.InPlus);
            set => SetTerminal(TerminalKind.InPlus, value);
        }

        public ITerminalDataModel InMinusTerminal
        {
            get => GetTerminal(TerminalKind.InMinus);
            set => SetTerminal(TerminalKind.InMinus, value);
        }

        public ITerminalDataModel OutPlusTerminal
        {
            get => GetTerminal(TerminalKind.OutPlus);
            set => SetTerminal(TerminalKind.OutPlus, value);
        }

        public ITerminalDataModel OutMinusTerminal
        {
            get => GetTerminal(TerminalKind.OutMinus);
            set => SetTerminal(TerminalKind.OutMinus, value);
        }

        public override ITerminalDataModel LoadIn => InPlusTerminal;

        public override ITerminalDataModel LoadRef => InMinusTerminal;

        public override ITerminalDataModel SourceOut => OutPlusTerminal;

        public override ITerminalDataModel SourceRef => OutMinusTerminal;

        /// <summary>
        /// Divides by the sum of reciprocal output pin counts; Resistance 100 with 4 plus and 4
        /// minus pins gives 100 / (0.25 + 0.25) = 200. A terminal with no pins makes its reciprocal
        /// infinite.
        /// </summary>
        public override double ResistPinValue => Resistance / ((1d / OutPlusTerminal.Pins.Count()) + (1d / OutMinusTerminal.Pins.Count()));
    }
}
