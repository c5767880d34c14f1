namespace VaultExplorer.Common.Enums
{
    /// <summary>
    /// The explorer's virtual folders (tree nodes that are no vault folder); a plug-in's folder is known
    /// by the name of its value.
    /// </summary>
    public enum VirtualFolders
    {
        ApprovalRequests,
        PartRequests,
        AdvancedSearchFolder,
        LibraryHealth,
        SearchResult,
        DifferencesVersions,
    }
}
