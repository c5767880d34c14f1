/*
 * Models a permitted-layers rule with one flag each for the top and bottom layers. The rule type
 * is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.Placement;

/// <summary>
/// A permitted-layers rule.
/// </summary>
public class PermittedLayersData : RuleData, IPermittedLayersData
{
    public override RuleType RuleType => RuleType.PermittedLayers;

    public bool UseTopLayer { get; set; }
    public bool UseBottomLayer { get; set; }
}
