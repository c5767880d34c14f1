using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.Filters;

/// <summary>
/// A wrapper for <see cref="IScopeData"/> to expose properties needed for filtering.
/// </summary>
public readonly struct ClearanceFilterableAdapter(IScopeData data) : IClearanceFilterable
{
    /// <inheritdoc />
    public IScopeData Data { get; } = data;

    /// <inheritdoc />
    public string Scope => Data.Name;
}
