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
        Server,
        JsonFileRepository,

        // Another version's name of the local snippet library.
        LocalLibrary = Local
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
        ManagedSchSheet,

        // Another version's names of the snippet kinds.
        SnippetSch = SchSnippet,
        SnippetPcb = PcbSnippet
    }
}
