namespace DXPEnums
{
    /// <summary>
    /// The codes of the host's EDM notifications (IEDM_Notification.GetCode) by name: a vault was
    /// opened (numbered here after Consts' EDM ids: the host's own number for it is not in the tree).
    /// </summary>
    public enum EDM_NotificationEnum
    {
        EDM_NOTE_VAULT_OPENED = 1201,
    }
}
