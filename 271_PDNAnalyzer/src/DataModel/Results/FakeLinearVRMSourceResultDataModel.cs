/*
 * Extends the linear regulator source result with the component pin supplied at construction, kept
 * in OriginalComponentPin; the regulator model itself goes to the base class constructor.
 */
using Melnotro.Quadrics.Layout.VoltageDrop;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel.Results
{
    internal class FakeLinearVRMSourceResultDataModel : LinearVRMSourceResultDataModel
    {
        public IComponentPinDataModel OriginalComponentPin { get; }
        public FakeLinearVRMSourceResultDataModel(ILinearVoltageRegulatorDataModel linearVRMSource, IComponentPinDataModel originalComponentPin)
            : base(linearVRMSource)
        {
            OriginalComponentPin = originalComponentPin;
        }
    }
}
