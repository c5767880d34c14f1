namespace Melnotro.BOM.Repository;

using Melnotro.BOM.Schema;

/// <summary>
/// A parameter of a repository component: its name, value, type and where it was read from.
/// </summary>
internal sealed class RepositoryParameter : IBomRepositoryParameter
{
    public RepositoryParameter(string name, string value, BomParameterType type, BomParameterSource source)
    {
        Name = name;
        Value = value ?? string.Empty;
        Type = type;
        Source = source;
    }

    public string Name { get; }

    public string Value { get; }

    public BomParameterType Type { get; }

    public BomParameterSource Source { get; }
}
