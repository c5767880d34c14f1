using Rt_EDesignData;
using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on the design data server's GUI actions given as an argument.
    /// </summary>
    public static class IEDesignData_GUIActionsHelper
    {
        public static bool BrowseFolders(IEDesignData_GUIActions actions, IEDMS_Vault vault, string focusedFolderGUID, string excludedFolderGUID,
            object owner, ref IULB_Folder folder, ref string relativePath, string folderTypeFilter) =>
            actions.BrowseFolders(vault, focusedFolderGUID, excludedFolderGUID, owner, ref folder, ref relativePath, folderTypeFilter);
    }
}
