using System.Runtime.InteropServices;
using RT_MBA.Notifications;

namespace RT_MBA
{
    /// <summary>
    /// A multi-board assembly (MBA-Shape) document wrapped for comments: it stands in the project
    /// as a document, so graphical comments work on it, and publishes its notifications.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommentedMbaDocument : IMBA_NotificationPublisher
    {
    }
}
