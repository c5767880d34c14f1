/*
 * Shows a linear regulator on the canvas with In, Out and Ref terminals. After the shared
 * regulator result handling runs, it replaces the result text with values specific to a linear
 * regulator.
 */
using System.Collections.Generic;
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.WPF.Dialogs;

namespace PDNAnalyzer.WPF.ViewModel
{
    public class LinearVRMViewModel : VRMViewModelBase
    {
        public LinearVRMModel LinearVRMDataModel => Model as LinearVRMModel;

        protected override List<TerminalDataItem> GenerateTerminalsData() => new List<TerminalDataItem>
        {
            new TerminalDataItem(TerminalKind.In, LinearVRMDataModel.InTerminal),
            new TerminalDataItem(TerminalKind.Out, LinearVRMDataModel.OutTerminal),
            new TerminalDataItem(TerminalKind.Ref, LinearVRMDataModel.RefTerminal)
        };

        protected override void UpdateElementResult(CompPinResult modelResult)
        {
            base.UpdateElementResult(modelResult);

            if (modelResult is SourceResult)
            {
                // For a source result, this replaces the base text with the output current plus
                // the quiescent current. For example, 1 A of output and 0.005 A of quiescent
                // current gives 1.005 A.
                ElementResult = (((SourceResult)modelResult).ActualOutputCurrent + LinearVRMDataModel.QuiescentCurrentParameter).ToEngineerCurrentString(4);
            }
            else if (modelResult is LoadResult)
            {
                ElementResult = ((LoadResult)modelResult).ActualVoltage.ToEngineerVoltageString(4);
            }
        }
    }
}
