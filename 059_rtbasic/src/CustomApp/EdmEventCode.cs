using RT_ClientServerInterface;

namespace CustomApp
{
    /// <summary>
    /// The vault notification codes (IEDM_Notification.GetCode) the design reuse panel (046)
    /// follows: an item released (committed) and items deleted, by the host's EDM ids in Consts.
    /// </summary>
    public enum EdmEventCode
    {
        AddDataItem = Consts.cEDM_Notification_ReleaseCommitted,
        EditDeleteDocumentItem = Consts.cEDM_Notification_ItemsDeleted,
    }
}
