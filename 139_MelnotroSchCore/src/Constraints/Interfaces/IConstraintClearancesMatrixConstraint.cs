/*
 * Constraint extended with a layer type, an unsigned layer id and override clearance-pair text.
 */
namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintClearancesMatrixConstraint : IConstraint
    {
        int LayerType { get; }
        uint LayerId { get; }
        string OverrideClearancePairs { get; }
    }
}
