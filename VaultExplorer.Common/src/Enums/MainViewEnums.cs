using System;

namespace VaultExplorer.Common.Enums
{
    /// <summary>How a main tab lays out the tree and revision details (flags; Flat is the compact view).</summary>
    [Flags]
    public enum MainTabViewMode
    {
        Normal = 0,
        TreeHidden = 1,
        RevisionHidden = 2,
        Flat = 4
    }

    /// <summary>The actions the main view sends to a plug-in tab.</summary>
    public enum ViewAction
    {
        Reload,
        ToggleTree
    }

    /// <summary>The folder context menu's commands (their names are the entries' command names).</summary>
    public enum CMenuFolderActions
    {
        CommandAddTopFolder,
        CommandAddSubFolderComponents,
        CommandAddSubFolderGeneric,
        CommandAddSubFolder,
        CommandFolderOperations,
        CommandCopyFolderStructure,
        CommandPasteFolderStructure,
        CommandAddToContentCart,
        CommandExpandSubTree,
        CommandCollapseSubTree,
        CommandExpandTree,
        CommandCollapseTree,
        CommandMove,
        CommandDelete,
        CommandRefreshVault,
        CommandProperties,
        CommandFolderRemoveComponents,
        CommandProjectPermissions,
        menuDownloadFolder,
        menuRefreshLibraryHealth
    }
}
