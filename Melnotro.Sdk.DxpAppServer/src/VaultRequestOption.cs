namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// What a vault request asks for besides the objects themselves.
    /// </summary>
    public enum VaultRequestOption
    {
        FilterAllParameters,
        FilterItemRevisions,
        FilterLink,
        FilterEnabledOnly,
        ReturnZippedFile,
        ExcludeBinaryData,
        ExcludeLocalPath,
        GetObjectItemRevision,
        GetObjectFolder,
        GetItem,
        LatestRevision,
        OnlyAccessible,
        NLIBHistory,
        AllItemInformation,
        AllFolderInformation,
        IncludeLatestRevisionOnly,
        AllRevisionNamingSchemeInformation,
        loMetaData,
        loReferences,
        loLocalLinkDownload,
        ExcludeDirtyItems,
        IncludeSystemFolders,
        RecursiveParentsRequest,
        IncludeParentStructure,
        IncludeSubFolders,
        Parameters,
        BaseInfo,
        DataFields,
        RecursiveSearch,
        ConvertDataToEnum,
        NoFolderPath,
        WithHRIDs,
        WithRevisionParameterValues,
        // Read from the server, not from the client's cache (068's placement reads the current revision).
        NoCaching,
        AttachUsernamesById,
        // The option 271's release lookup names when it selects revisions by their GUIDs.
        GetById
    }
}
