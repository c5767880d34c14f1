namespace ConstraintsManager.Contracts.DataModels.Rules.Placement;

/// <summary>
/// A component orientations rule.
/// </summary>
public interface IComponentOrientationsData : IRuleData
{
    ComponentOrientationKind Orientation { get; }
}
