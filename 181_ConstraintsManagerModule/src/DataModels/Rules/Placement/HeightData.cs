/*
 * Models a component height rule with minimum, preferred and maximum lengths. Unlike the
 * differential pairs layer data, nothing here checks their order.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Placement;

/// <summary>
/// A component height rule.
/// </summary>
public class HeightData : RuleData, IHeightData
{
    public override RuleType RuleType => RuleType.Height;

    public LengthValue Minimum { get; set; }
    public LengthValue Preferred { get; set; }
    public LengthValue Maximum { get; set; }
}
