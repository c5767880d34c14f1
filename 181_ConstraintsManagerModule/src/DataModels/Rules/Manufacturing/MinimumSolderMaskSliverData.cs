/*
 * Models a minimum solder-mask sliver rule holding one sliver length value. Its rule type is
 * fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Manufacturing;

/// <summary>
/// A minimum solder-mask sliver rule.
/// </summary>
public class MinimumSolderMaskSliverData : RuleData, IMinimumSolderMaskSliverData
{
    public override RuleType RuleType => RuleType.MinimumSolderMaskSliver;

    public LengthValue Sliver { get; set; }
}
