/*
 * View notification that carries only its numeric code, with no other data.
 */
using RT_ClientServerInterface;

namespace SchViewNotifications
{
    public class ViewNotificationNoParameter : DXP.ViewNotification, IViewNotification_NoParameter
    {
        public ViewNotificationNoParameter(int argCode) : base(argCode) { }
    }
}
