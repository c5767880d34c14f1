namespace ConstraintsManager.Contracts.DataModels;

/// <summary>
/// The design document a constraints document is made from.
/// </summary>
public interface IConstraintSourceDocument
{
    string SourceFileName { get; }
}
