namespace ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;

/// <summary>
/// A vias-under-SMD rule.
/// </summary>
public interface IViasUnderSMDData : IRuleData
{
    bool Allow { get; }
}
