using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on vault results given as an argument: a basic result's outcome, an item links result's links.
    /// </summary>
    public static class IEDM_AsyncBasicResultHelper
    {
        public static IEDM_Result GetResult(IEDM_AsyncResult result) => result.GetResult();
    }

    public static class IULB_ItemLinksResultHelper
    {
        public static rt_basic.IInterfaceList GetItemLinks(IULB_ItemLinksResult result) => result.GetItemLinks();
    }
}

namespace DXP
{
    /// <summary>Calls on a vault's items result given as an argument.</summary>
    public static class IULB_ItemsResultHelper
    {
        public static Rt_EDMS.IULB_Item GetFirstItem(Rt_EDMS.IULB_ItemsResult result) => result.GetFirstItem();

        public static rt_basic.IInterfaceList GetItems(Rt_EDMS.IULB_ItemsResult result) => result.GetItems();

        public static rt_basic.IInterfaceList GetItemRevisions(Rt_EDMS.IULB_ItemsResult result) => result.GetItemRevisions();

        public static rt_basic.IInterfaceList GetLifeCycleStateChanges(Rt_EDMS.IULB_ItemsResult result) => result.GetLifeCycleStateChanges();
    }

    /// <summary>Calls on the explorer's notification of a revision's vault action.</summary>
    public static class IVEN_Revision_VaultActionHelper
    {
        public static Rt_EDMS.TVaultActionNotification GetAction(Rt_EDMS.IVEN_Revision_VaultAction notification) => notification.GetAction();
    }
}

namespace DXP
{
    /// <summary>Calls on a vault's data folders result given as an argument.</summary>
    public static class IULB_DataFoldersResultHelper
    {
        public static rt_basic.IInterfaceList GetDataFolders(Rt_EDMS.IULB_DataFoldersResult result) => result.GetDataFolders();
    }

    /// <summary>Calls on a revision's data folder given as an argument.</summary>
    public static class IULB_DataFolderHelper
    {
        public static Rt_EDMS.IULB_DataFile GetFile(Rt_EDMS.IULB_DataFolder folder, int index) => folder.GetFile(index);
    }
}
