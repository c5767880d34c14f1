/*
 * A notification with the fixed code 11, the type name "UpdateIPPMessage" and no data. GetCode
 * returns GetNotificationCode, so both interfaces report the same code.
 */
using RT_MBA.Notifications;
using System.Runtime.InteropServices;

namespace CSharpPlugin.Messages
{
    class UpdateIPPMessage : IMBA_UpdateIPPNotification, RT_ClientServerInterface.INotification
    {
        public int GetCode() => GetNotificationCode();

        public int GetNotificationCode() => 11;

        [return: MarshalAs(UnmanagedType.Interface)]
        public object GetNotificationData() => null;

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetNotificationType() => "UpdateIPPMessage";
    }
}
