namespace ConstraintsManager.Contracts.DataModels.Rules.Electrical;

/// <summary>
/// An un-connected pin rule: it holds nothing beyond what every rule holds.
/// </summary>
public interface IUnConnectedPinData : IRuleData
{
}
