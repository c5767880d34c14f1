using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// What a vault get request returns besides the objects themselves.
    /// </summary>
    public enum TEDMS_GetOption : byte
    {
        eGO_ContextItems,
        eGO_WorkflowUrl,
        eEDMGetOption_CurrentCfg,
        GET_OPTION_RECURSIVE_SEARCH,
        GET_OPTION_SEARCH_INCLUDE_SYSTEM_FOLDER,
        GET_OPTION_CONVERT_DATA_TO_ENUM,
        // The datasheet aspect's name (of its option enum eGetItemsOption): an item's latest revision comes with it.
        eGetItemsOption_GetLatestRevision,
        // The lifecycle aspect's names: the items come with their revisions and their revisions' state changes.
        GetItemRevisions,
        GetLifeCycleStateChanges,
        // The approval requests folder's names (298): only the data a list needs; the latest revision.
        TEDMS_GetOption_MinimalDataNeeded,
        TEDMS_GetOption_LoadLatestRevision = eGetItemsOption_GetLatestRevision,
        // The part requests' names (302): an item's effective (latest) revision comes with it; its documents too.
        GO_EffectiveRevision = eGetItemsOption_GetLatestRevision,
        GO_GetDocuments,
        // The revision previews' name (305): answered from the vault's cache only.
        edmsgo_UseCachedOnly,
        // The items with their folder's path (the vault explorer's path box, 321).
        GET_OPTION_INCLUDE_FOLDER_PATH,
        // The items without their use tracked (the explorer's soft delete, 317).
        GetOption_NOTRACK,
    }
}
