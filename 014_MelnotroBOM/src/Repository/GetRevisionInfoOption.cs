namespace Melnotro.BOM.Repository
{
    /// <summary>
    /// Which revision information to fetch; values are explicit because they are stored.
    /// </summary>
    public enum GetRevisionInfoOption
    {
        LifecycleState = 0,
        ComponentType = 1,
        Folder = 2,
        // The folder under the name the BOM repository (022) asks for it by.
        ComponentFolders = Folder
    }
}
