/*
 * Lists the situations that raise a popup notification on the panel.
 */
namespace CollaborativeEditing.Notifications
{
    public enum PopupNotificationType
    {
        Outdated,
        ConflictDetected,
        ConflictPrevention,
        LocalModification
    }
}
