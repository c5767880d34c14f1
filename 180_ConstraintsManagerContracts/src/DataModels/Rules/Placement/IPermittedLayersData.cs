namespace ConstraintsManager.Contracts.DataModels.Rules.Placement;

/// <summary>
/// A permitted-layers rule.
/// </summary>
public interface IPermittedLayersData : IRuleData
{
    bool UseTopLayer { get; }
    bool UseBottomLayer { get; }
}
