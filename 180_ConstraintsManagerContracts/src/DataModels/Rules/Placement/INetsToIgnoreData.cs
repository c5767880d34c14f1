namespace ConstraintsManager.Contracts.DataModels.Rules.Placement;

/// <summary>
/// A nets-to-ignore rule: it holds nothing beyond what every rule holds.
/// </summary>
public interface INetsToIgnoreData : IRuleData
{
}
