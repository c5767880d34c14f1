/*
 * Abstract base for violations tied to a single component pin, which is held in a settable
 * ComponentPin property.
 */
namespace PDNAnalyzer.DataModel
{
    using Contracts.DataModel;

    internal abstract class ComponentPinModelViolation : PDNAViolation, IComponentPinModelViolation
    {
        /// <inheridoc />
        public IComponentPinDataModel ComponentPin { get; set; }
    }
}
