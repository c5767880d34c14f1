/*
 * Extends the switched-mode regulator source result with one read-only OriginalComponentPin, set
 * once in the constructor; all other behavior comes from the base class given the regulator model.
 */
using Melnotro.Quadrics.Layout.VoltageDrop;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel.Results
{
    internal class FakeSwitchedModeVRMSourceResultDataModel : SwitchedModeVRMSourceResultDataModel
    {
        public IComponentPinDataModel OriginalComponentPin { get; }
        
        public FakeSwitchedModeVRMSourceResultDataModel(ISwitchedModeVRMDataModel switchedModeVRM, IComponentPinDataModel originalComponentPin)
            : base(switchedModeVRM)
        {
            OriginalComponentPin = originalComponentPin;
        }
    }
}
