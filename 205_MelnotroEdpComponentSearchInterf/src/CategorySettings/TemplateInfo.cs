namespace Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;

/// <summary>
/// A component template of the vault: its name, item, folder, the default folder of the
/// components made from it, the component type it gives them and the item's HRID.
/// </summary>
public class TemplateInfo
{
    public TemplateInfo(string name, string guid, string folderGuid, string defaultFolderName, string componentTypeGuid, string hrid)
    {
        Name = name;
        Guid = guid;
        FolderGuid = folderGuid;
        DefaultFolderName = defaultFolderName;
        ComponentTypeGuid = componentTypeGuid;
        Hrid = hrid;
    }

    public string Name { get; }

    public string Guid { get; }

    public string FolderGuid { get; }

    public string DefaultFolderName { get; }

    public string ComponentTypeGuid { get; set; }

    public string Hrid { get; }
}
