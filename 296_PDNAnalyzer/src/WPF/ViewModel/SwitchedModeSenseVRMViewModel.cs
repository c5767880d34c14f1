/*
 * Shows a switched-mode regulator with separate pairs of input, output and sense terminals. After
 * the shared regulator result handling runs, it recomputes the underline flag. When the regulator
 * acts as a source, it also rewrites the displayed value to the voltage at the regulator's own
 * output rather than at the sense point.
 */
using System;
using System.Collections.Generic;
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.WPF.Dialogs;

namespace PDNAnalyzer.WPF.ViewModel
{
    public class SwitchedModeSenseVRMViewModel : VRMViewModelBase
    {
        public SwitchedModeSenseVRMModel SwitchedModeSenseVRM => Model as SwitchedModeSenseVRMModel;

        protected override List<TerminalDataItem> GenerateTerminalsData() => new List<TerminalDataItem>
        {
            new TerminalDataItem(TerminalKind.InPlus, SwitchedModeSenseVRM.InPlusTerminal),
            new TerminalDataItem(TerminalKind.InMinus, SwitchedModeSenseVRM.InMinusTerminal),
            new TerminalDataItem(TerminalKind.OutPlus, SwitchedModeSenseVRM.OutPlusTerminal),
            new TerminalDataItem(TerminalKind.OutMinus, SwitchedModeSenseVRM.OutMinusTerminal),
            new TerminalDataItem(TerminalKind.SensePlus, SwitchedModeSenseVRM.SensePlusTerminal),
            new TerminalDataItem(TerminalKind.SenseMinus, SwitchedModeSenseVRM.SenseMinusTerminal)
        };

        /// <summary>
        /// Only defers to the base, which decides the source or load role and sets the initial
        /// value.
        /// </summary>
        public override void SetStateFromModel()
        {
            base.SetStateFromModel();
        }

        protected override void UpdateElementResult(CompPinResult modelResult)
        {
            base.UpdateElementResult(modelResult);

            // Underline the displayed regulator output voltage when regulator is simulating efficiency.
            DrawUnderlineForCurrentValue = (!IsSource && SwitchedModeSenseVRM.EnableEfficiency);

            // The line above overwrites the true that the base sets for load results. A source
            // that receives a SourceResult has the flag set back to true below.
            if (IsSource)
            {
                if (modelResult is SourceResult)
                {
                    var r = (SourceResult)modelResult;

                    // Add cable resistance to the output voltage value to account for the sense/output terminals being
                    // placed at the IC, instead of output of the regulator.

                    var voltage = (r.ActualOutputVoltage + (r.ActualOutputCurrent * SwitchedModeSenseVRM.ResistanceParameter)) * Math.Sign(SwitchedModeSenseVRM.VoltageParameter);

                    // Example: 3.3 V at 2 A through 0.01 Ω gives 3.3 + 0.02 = 3.32 V. A negative
                    // VoltageParameter flips the sign, and a VoltageParameter of zero makes the
                    // value zero.
                    ElementValue = voltage.ToEngineerVoltageString(4);
                    DrawUnderlineForCurrentValue = true;
                }
            }
        }
    }
}
