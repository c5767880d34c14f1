namespace ConstraintsManager.Contracts.Repositories.Attributes;

/// <summary>
/// Marks the parameter whose object an edit is undone against.
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
public sealed class UndoItemAttribute : Attribute
{
    /// <summary>
    /// The member of the argument that holds the object to undo against (e.g. "Rule" of a by-layer item).
    /// </summary>
    public string Path { get; set; }
}
