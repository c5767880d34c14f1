/*
 * Lists where a popup appears relative to its anchor.
 */
namespace PopupNotifications
{
    public enum PopupNotificationPlacement
    {
        Left,
        Top,
        Right,
        Bottom,
        BottomCenter
    }
}
