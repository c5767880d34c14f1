namespace ConstraintsManager.Contracts.Repositories.Attributes;

/// <summary>
/// Keeps a repository or a call off the undo history.
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
public sealed class DisableUndoAttribute : Attribute
{}
