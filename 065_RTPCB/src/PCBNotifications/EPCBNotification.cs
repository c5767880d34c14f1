namespace PCBNotifications
{
    /// <summary>
    /// The codes of the PCB editor's notifications (IPCBNotification) by name: the view's current
    /// layer change (Consts), and the workspace state change (2D or 3D view) after the codes Consts
    /// lists.
    /// </summary>
    public enum EPCBNotification
    {
        ePCB_CurrentLayerChanged = Consts.cPCBNotification_ViewCurrentLayerChanged,
        ePCB_WorkspaceStateChanged = Consts.cPCBNotification_ViewRebuilt + 1,
    }
}
