/*
 * Shared view model for voltage regulators, which appear either as a source feeding a net or as a
 * load drawing from one. SetStateFromModel picks the role, and that role decides which terminals
 * GetPwrTerminal and GetRefTerminal return. Simulation results update the displayed value and the
 * result text, and the tooltip gains the names of the input and output networks.
 */
using PDNA.Common;
using PDNA.DataModel;

namespace PDNAnalyzer.WPF.ViewModel
{
    public class VRMViewModelBase : ElementViewModel
    {
        private bool isSource;
        private bool drawUnderlineForCurrentValue;

        public bool IsSource
        {
            get => isSource;
            set => SetProperty(ref isSource, value);
        }

        public bool DrawUnderlineForCurrentValue
        {
            get => drawUnderlineForCurrentValue;
            set => SetProperty(ref drawUnderlineForCurrentValue, value);
        }

        public VoltageRegulatorModel VoltageRegulator => Model as VoltageRegulatorModel;

        protected override TerminalModel GetPwrTerminal()
        {
            return IsSource
                ? VoltageRegulator.GetSourceOut()
                : VoltageRegulator.GetLoadIn();
        }

        protected override TerminalModel GetRefTerminal()
        {
            return IsSource
                ? VoltageRegulator.GetSourceRef()
                : VoltageRegulator.GetLoadRef();
        }

        public override void SetStateFromModel()
        {
            // Casting both sides to object forces a reference comparison, so the regulator counts
            // as a source only when its output net is the very instance behind PreLinkNet.
            IsSource = ((object)VoltageRegulator.GetSourceOut().Net == (object)PreLinkNet.Model);
            if (IsSource)
                ElementValue = VoltageRegulator.VoltageParameter.ToEngineerVoltageString(4);
            base.SetStateFromModel();
        }

        protected override void UpdateToolTip()
        {
            base.UpdateToolTip();

            if (TooltipViewModel.CustomProperties != null)
            {
                // A missing network shows as an empty string, so both rows exist whenever the
                // dictionary does.
                TooltipViewModel.CustomProperties["In Network"] = VoltageRegulator.InNetwork != null ? VoltageRegulator.InNetwork.Name : "";
                TooltipViewModel.CustomProperties["Out Network"] = VoltageRegulator.OutNetwork != null ? VoltageRegulator.OutNetwork.Name : "";
            }
        }

        protected override void UpdateElementResult(CompPinResult modelResult)
        {
            base.UpdateElementResult(modelResult);

            if (modelResult is SourceResult)
                ElementResult = ((SourceResult)modelResult).ActualOutputCurrent.ToEngineerCurrentString(4);
            else if (modelResult is LoadResult)
            {
                // For a load, the current drawn goes into the value and the voltage seen goes into
                // the result, and the value is underlined.
                ElementValue = ((LoadResult)modelResult).ActualCurrent.ToEngineerCurrentString(4);
                ElementResult = ((LoadResult)modelResult).ActualVoltage.ToEngineerVoltageString(4);
                DrawUnderlineForCurrentValue = true;
            }
        }
    }
}
