/*
 * Extends the switched-mode sense regulator source result: the regulator model is passed to the
 * base class, and the separately supplied component pin is kept in the read-only
 * OriginalComponentPin.
 */
using Melnotro.Quadrics.Layout.VoltageDrop;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel.Results
{
    internal class FakeSwitchedModeSenseVRMSourceResultDataModel : SwitchedModeSenseVRMSourceResultDataModel
    {
        public IComponentPinDataModel OriginalComponentPin { get; }
        
        public FakeSwitchedModeSenseVRMSourceResultDataModel(ISwitchedModeSenseVRMDataModel switchedModeSenseVRM, IComponentPinDataModel originalComponentPin)
            : base(switchedModeSenseVRM)
        {
            OriginalComponentPin = originalComponentPin;
        }
    }
}
