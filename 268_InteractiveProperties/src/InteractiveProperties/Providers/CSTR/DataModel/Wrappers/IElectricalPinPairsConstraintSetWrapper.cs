/*
 * Minimal pin pair constraint set view that exposes only its wrapped source object.
 */
namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers
{
    public interface IElectricalPinPairsConstraintSetWrapper
    {
        object GetSourceObject();
    }
}
