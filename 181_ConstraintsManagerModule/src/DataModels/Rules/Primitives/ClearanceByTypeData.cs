using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Primitives;

/// <summary>
/// One cell of a clearance matrix: the minimum between two object kinds of its rule, and whether it
/// overrides the rule's minimum. Starts at zero micrometres until set.
/// </summary>
public class ClearanceByTypeData : IClearanceByTypeData
{
    public ClearanceByTypeData(ClearanceKey key, IRuleData rule)
    {
        Key = key;
        Rule = rule;
    }

    public IRuleData Rule { get; }
    public ClearanceKey Key { get; }
    public LengthValue Minimum { get; set; } = new(0, LengthUnit.MicroMetric);
    public bool IsOverridden { get; set; }
}
