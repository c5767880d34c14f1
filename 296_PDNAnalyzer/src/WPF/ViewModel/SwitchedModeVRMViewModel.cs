/*
 * Shows a switched-mode regulator with four terminals, input and output plus and minus. After the
 * shared regulator result handling runs, it recomputes the underline flag so that only a load-side
 * regulator with efficiency enabled is underlined.
 */
using System.Collections.Generic;
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.WPF.Dialogs;

namespace PDNAnalyzer.WPF.ViewModel
{
    public class SwitchedModeVRMViewModel : VRMViewModelBase
    {
        public SwitchedModeVRMModel SwitchedModeVRM => Model as SwitchedModeVRMModel;

        protected override List<TerminalDataItem> GenerateTerminalsData() => new List<TerminalDataItem>
        {
            new TerminalDataItem(TerminalKind.InPlus, SwitchedModeVRM.InPlusTerminal),
            new TerminalDataItem(TerminalKind.InMinus, SwitchedModeVRM.InMinusTerminal),
            new TerminalDataItem(TerminalKind.OutPlus, SwitchedModeVRM.OutPlusTerminal),
            new TerminalDataItem(TerminalKind.OutMinus, SwitchedModeVRM.OutMinusTerminal)
        };

        protected override void UpdateElementResult(CompPinResult modelResult)
        {
            // The base runs first, so the flag set below replaces its value. This includes the
            // true the base sets for load results, which becomes false when efficiency is off.
            base.UpdateElementResult(modelResult);

            // Underline the displayed regulator output voltage when regulator is simulating efficiency.
            DrawUnderlineForCurrentValue = (!IsSource && SwitchedModeVRM.EnableEfficiency);
        }
    }
}
