namespace ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;

/// <summary>
/// A maximum-via-count rule.
/// </summary>
public interface IMaximumViaCountData : IRuleData
{
    int ViaCount { get; }
}
