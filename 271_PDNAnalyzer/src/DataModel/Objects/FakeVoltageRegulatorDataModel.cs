/*
 * A battery source that also keeps the component pin it was made from, when there is one.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel.Objects
{
    internal class FakeVoltageRegulatorDataModel : BatterySourceDataModel
    {
        public IComponentPinDataModel? OriginalComponentPinDataModel { get; set; }
    }
}
