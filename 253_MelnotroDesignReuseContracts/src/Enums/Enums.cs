namespace Melnotro.DesignReuse.Contracts.Enums
{
    public enum ConnectionType
    {
        Unknown,
        Local,
        Cloud,
        OnPrem
    }
    
    public enum FolderType
    {
        Generic,
        ReuseBlock
    }
    
    /// <summary>
    /// Content-type GUIDs map onto these through GetTreeItemTypeByContentTypeGuid. Folder has no
    /// GUID.
    /// </summary>
    public enum TreeItemType
    {
        Folder,
        ReuseBlock,
        SchSnippet,
        PcbSnippet,
        ManagedSchSheet
    }
}
