namespace Melnotro.DesignReuse.Contracts.Enums
{
    public enum ConnectionType
    {
        Unknown,
        Local,
        Cloud,
        OnPrem,
        NotConnected,
        Local_Server,
        Server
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
