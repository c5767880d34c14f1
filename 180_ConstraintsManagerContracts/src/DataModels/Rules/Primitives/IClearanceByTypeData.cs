using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Primitives;

/// <summary>
/// One cell of a clearance matrix: the clearance between two object kinds, and whether it overrides
/// the rule's minimum.
/// </summary>
public interface IClearanceByTypeData
{
    IRuleData Rule { get; }
    ClearanceKey Key { get; }
    LengthValue Minimum { get; }
    bool IsOverridden { get; }
}
