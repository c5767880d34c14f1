/*
 * Shared read-only contract for a wrapped constraint set: its name, its set type, and the
 * underlying source object.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;

namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers
{
    public interface IConstraintSetWrapper
    {
        string Name { get; }

        ConstraintSetType SetType { get; }

        object GetSourceObject();
    }
}
