using Melnotro.Data.Dimensional;

namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto;

/// <summary>
/// One parameter of a found component: the name shown, the name the server stores it under (with
/// its type), its value as text and, for typed parameters, its unit.
/// </summary>
public class ComponentParameter
{
    public ComponentParameter(string name, string typedName, string value, IDimUnit unit = null)
    {
        Name = name;
        TypedName = typedName;
        Value = value;
        Unit = unit;
    }

    public string Name { get; }

    public string TypedName { get; }

    public string Value { get; }

    public IDimUnit Unit { get; }
}
