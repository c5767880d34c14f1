namespace VaultExplorer.Common.Enums
{
    /// <summary>
    /// Whether the folder properties dialog adds a new folder or edits an existing one.
    /// </summary>
    public enum FolderPropertyMode
    {
        Add,
        Edit
    }
}
