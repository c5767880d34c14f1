/*
 * Filter choices for notifications, with all set to zero so it is the default.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum NotificationsFilter
    {
        all = 0,
        my,
        none,
        unread
    }
}
