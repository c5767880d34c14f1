namespace LibraryMigrator.Server.Services;

/// <summary>
/// The category a component is shown under: the path of its component type ("Passive\Resistor");
/// a component without a type (or of type None) is uncategorized.
/// </summary>
public static class ComponentCategoryMapper
{
    public const string Uncategorized = "Uncategorized";

    public static string CategoryFromType(string componentTypeName)
    {
        if (string.IsNullOrWhiteSpace(componentTypeName) || LibraryMigrator.Contracts.Utils.IsSameText(componentTypeName, "None"))
        {
            return Uncategorized;
        }

        return componentTypeName.Trim('\\');
    }
}
