namespace Melnotro.Dxp.Edms.PopupNotifications
{
    /// <summary>
    /// Where a popup sits in its parent view when its notification gives no anchor rectangle.
    /// </summary>
    public enum PopupNotificationPlacement
    {
        LowerCenter
    }
}
