/*
 * Adapts a switched-mode VRM model to the base source-result logic. Each override reads its
 * criteria, voltage setting or designators from that model.
 */
using System.Collections.Generic;

namespace PDNA.DataModel.ResultDataModel;

internal class SwitchedModeVRMSourceResult : SourceResult
{
    /// <summary>
    /// Reads PinModel back as the switched-mode model that the constructor stored.
    /// </summary>
    private SwitchedModeVRMModel SwitchedModeVRM => (SwitchedModeVRMModel) PinModel;

    public SwitchedModeVRMSourceResult(SwitchedModeVRMModel switchedModeVRM)
    {
        PinModel = switchedModeVRM;
        ModelType = "SMPS";
    }

    public override void AnalyzeResult(IEnumerable<VirtualPinResult> pinResults)
    {
        // Sends the pin results to the base Calculate together with the model's output and
        // reference source pins.
        Calculate(pinResults, SwitchedModeVRM.GetSourceOut(), SwitchedModeVRM.GetSourceRef());
    }

    public override double GetMaxCurrentCriteria()
    {
        return SwitchedModeVRM.MaxCurrentCriteria;
    }

    public override double GetMaxPinCurrentCriteria()
    {
        return SwitchedModeVRM.MaxPowerPinsCurrentCriteria;
    }

    public override double GetOutputVoltageSettings()
    {
        return SwitchedModeVRM.VoltageParameter;
    }

    public override string GetRefDes()
    {
        // Builds the designator from the components that own the output and reference source pins.
        return GetRefDes(SwitchedModeVRM.GetSourceOut().Component.Designator, SwitchedModeVRM.GetSourceRef().Component.Designator);
    }

    public override bool IsPassCritieria()
    {
        return base.IsPassCritieria();
    }
}
