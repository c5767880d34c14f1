using Melnotro.Edp.Interfaces.ConstraintManagerInterfaces;

namespace Melnotro.Sch.Interfaces.Core.CompatibilityData
{
    /// <summary>
    /// A compatibility note of a feature of the constraint manager's constraint sets.
    /// </summary>
    public interface IConstraintManagerConstraintSetCompatibilityData : ICompatibilityData
    {
        ConstraintManagerFeature Feature { get; }
    }
}
