namespace Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;

/// <summary>
/// A component type (a vault tag of the component type family) or a folder in the settings of
/// component types: its path ("Resistors\Chip\"), GUID, name, parent, the templates that give it
/// and the types below it.
/// </summary>
public class CategoryTagInfo
{
    public CategoryTagInfo(string path, string guid, string value, string parentGuid, IList<string> associatedTemplateIds, IEnumerable<CategoryTagInfo> subValues)
    {
        Path = path;
        Guid = guid;
        Value = value;
        ParentGuid = parentGuid;
        AssociatedTemplateIds = associatedTemplateIds ?? new List<string>();
        SubValues = subValues ?? Enumerable.Empty<CategoryTagInfo>();
    }

    public string Path { get; }

    public string Guid { get; }

    public string Value { get; set; }

    public string ParentGuid { get; set; }

    public IList<string> AssociatedTemplateIds { get; }

    public IEnumerable<CategoryTagInfo> SubValues { get; set; }

    /// <summary>Whether the templates giving this type are to be released again with it.</summary>
    public bool NeedToUpdateTemplates { get; set; }
}
