namespace Rt_EDMS
{
    /// <summary>
    /// The vault notification codes about items' locks (IEDM_Notification.GetCode): an item's lock
    /// changed (the notification names the item).
    /// </summary>
    public enum Rt_EDMS_Items_Locked_Status_Notification_Types
    {
        CND_EDMS_ITEMS_LOCKED_CHANGED = 1
    }
}
