namespace ConstraintsManager.Contracts.Repositories.Attributes;

/// <summary>
/// Keeps a call from counting as an edit of the document; IsCustomLogic marks calls whose
/// implementation tracks edits itself.
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
public sealed class IgnoreTrackModificationAttribute : Attribute
{
    public bool IsCustomLogic { get; set; }
}
