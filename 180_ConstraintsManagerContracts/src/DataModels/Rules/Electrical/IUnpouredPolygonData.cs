namespace ConstraintsManager.Contracts.DataModels.Rules.Electrical;

/// <summary>
/// An unpoured-polygon rule.
/// </summary>
public interface IUnpouredPolygonData : IRuleData
{
    bool AllowShelved { get; }
    bool AllowModified { get; }
}
