/*
 * Connects a two-terminal element model to the power and reference terminals the base view model
 * asks for, with the ground terminal used as the reference. Both terminals are listed for the
 * terminal data.
 */
using PDNA.DataModel;
using PDNAnalyzer.WPF.Dialogs;
using System.Collections.Generic;

namespace PDNAnalyzer.WPF.ViewModel
{
    public abstract class PowerGroundElementViewModel : ElementViewModel
    {
        /// <summary>
        /// Model must be a PowerGroundCompPinModel; otherwise this cast yields null and every
        /// accessor below throws.
        /// </summary>
        private PowerGroundCompPinModel PowerGroundModel => Model as PowerGroundCompPinModel;

        protected override TerminalModel GetPwrTerminal() => PowerGroundModel.PowerTerminal;

        protected override TerminalModel GetRefTerminal() => PowerGroundModel.GroundTerminal;

        protected override List<TerminalDataItem> GenerateTerminalsData() => new List<TerminalDataItem>
        {
            new TerminalDataItem(TerminalKind.Power, PowerGroundModel.PowerTerminal),
            new TerminalDataItem(TerminalKind.Ground, PowerGroundModel.GroundTerminal)
        };
    }
}
