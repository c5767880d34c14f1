/*
 * Models a component orientations rule holding one orientation kind. Its rule type is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.Placement;

/// <summary>
/// A component orientations rule.
/// </summary>
public class ComponentOrientationsData : RuleData, IComponentOrientationsData
{
    public override RuleType RuleType => RuleType.ComponentOrientations;

    public ComponentOrientationKind Orientation { get; set; }
}
