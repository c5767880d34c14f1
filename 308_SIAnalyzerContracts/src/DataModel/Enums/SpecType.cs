namespace SIAnalyzer.Contracts.DataModel.Enums;

/// <summary>
/// Where a specification comes from: built into the analyzer, the user's own, or a net's custom
/// constraints.
/// </summary>
public enum SpecType
{
    BuiltIn,
    User,
    Custom
}
