namespace ConstraintsManager.Contracts.DataModels.Rules.Electrical;

/// <summary>
/// A short-circuit rule.
/// </summary>
public interface IShortCircuitData : IRuleData
{
    bool AllowShortCircuit { get; }
}
