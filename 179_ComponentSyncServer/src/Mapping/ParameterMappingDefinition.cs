namespace ComponentSync.Server.Mapping;

/// <summary>
/// A parameter a mapping can give a value to: a template's parameter or a table's column, with its
/// type (a server parameter type GUID) and whether the component needs it.
/// </summary>
public class ParameterMappingDefinition
{
    public ParameterMappingDefinition(string name, string typeGuid, bool isRequired)
    {
        Name = name;
        TypeGuid = typeGuid;
        IsRequired = isRequired;
    }

    public string Name { get; }

    public string TypeGuid { get; }

    public bool IsRequired { get; }
}
