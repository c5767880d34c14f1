/*
 * Maps a popup notification to the WPF control that displays it.
 */
using System.Windows.Controls;

namespace PopupNotifications
{
    public interface INotificationViewGetter
    {
        UserControl GetView(PopupNotification notification);
    }
}
