namespace SIAnalyzer.Contracts.DataModel.Enums;

/// <summary>
/// What synchronizing a user specification with its built-in one does.
/// </summary>
public enum SpecificationSyncType
{
    Create,
    Update,
    Delete,
}
