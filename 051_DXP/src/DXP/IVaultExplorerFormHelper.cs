using RT_ClientServerInterface;
using Rt_EDMS;

namespace DXP
{
    /// <summary>Calls on the vault explorer's form given as an argument: its modal form, its folder.</summary>
    public static class IVaultExplorerFormHelper
    {
        public static ICustomForm AsForm(IVaultExplorerForm form) => form.Internal_AsForm() as ICustomForm;

        public static IULB_Folder CurrentFolder(IVaultExplorerForm form) => form.Internal_CurrentFolder() as IULB_Folder;
    }

    /// <summary>Calls on a folder types result given as an argument.</summary>
    public static class IULB_FolderTypesResultHelper
    {
        public static IULB_FolderType GetFolderTypeByGUID(IULB_FolderTypesResult result, string folderTypeGuid)
        {
            var types = result.GetFolderTypes();
            for (int i = 0, count = types?.GetCount() ?? 0; i < count; i++)
            {
                if (types.Get(i) is IULB_FolderType type && string.Equals(type.GetGUID(), folderTypeGuid, System.StringComparison.OrdinalIgnoreCase))
                    return type;
            }
            return null;
        }
    }

    /// <summary>Calls on a folders result given as an argument.</summary>
    public static class IULB_FoldersResultHelper
    {
        public static IULB_Folder GetFirstFolder(IULB_FoldersResult result) => result.GetFirstFolder();
    }

    /// <summary>Calls on the GUI manager given as an argument: the actions of a named action tree.</summary>
    public static class IGUIManagerHelper
    {
        public static rt_basic.IInterfaceList GetActionListFromTree(IGUIManager manager, string treeName) => manager.GetActionListFromTree(treeName);
    }

    /// <summary>Calls on a list of the host's actions (IExternalActionItem) given as an argument.</summary>
    public static class IExternalActionItemListHelper
    {
        public static IExternalActionItem GetActionItem(rt_basic.IInterfaceList list, int index) => list.Get(index) as IExternalActionItem;
    }
}
