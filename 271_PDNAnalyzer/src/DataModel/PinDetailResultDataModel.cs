/*
 * Immutable record that ties a component pin result to one terminal name and that pin's simulated
 * result; all three values are fixed by the constructor.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel
{
    class PinDetailResultDataModel : IPinDetailResultDataModel
    {
        public PinDetailResultDataModel(IComponentPinResultDataModel componentPinResult, string terminal, IPinResultDataModel pinResult)
        {
            ComponentPinResult = componentPinResult;
            Terminal = terminal;
            PinResult = pinResult;
        }

        public IComponentPinResultDataModel ComponentPinResult { get; }
        public string Terminal { get; }
        public IPinResultDataModel PinResult { get; }
    }
}
