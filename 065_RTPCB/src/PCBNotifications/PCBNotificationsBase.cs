namespace PCBNotifications
{
    /// <summary>
    /// The PCB editor's notification codes (IPCBNotification.GetCode) by name, of another version:
    /// a PCB view activated, the code after those EPCBNotification names.
    /// </summary>
    public static class PCBNotificationsBase
    {
        public static class NotificationCode
        {
            public const int PCB_VIEW_ACTIVATED = (int)EPCBNotification.ePCB_WorkspaceStateChanged + 1;
        }
    }
}
