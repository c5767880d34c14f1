using System.Collections.Generic;
using System.Linq;
using RT_ClientServerInterface;

namespace Melnotro.ActiveBOM.Server.Notifications
{
    /// <summary>
    /// Hands each notification the host sends the server module on to the registered receivers,
    /// in the order they registered. A receiver may unregister while a notification is handed on.
    /// </summary>
    public sealed class NotificationBus
    {
        private readonly List<INotifiable> receivers = new List<INotifiable>();
        private readonly object receiversLock = new object();

        private NotificationBus()
        {
        }

        public static NotificationBus SingleInstance { get; } = new NotificationBus();

        public void Register(INotifiable receiver)
        {
            lock (receiversLock)
            {
                if (!receivers.Contains(receiver))
                    receivers.Add(receiver);
            }
        }

        public void Unregister(INotifiable receiver)
        {
            lock (receiversLock)
                receivers.Remove(receiver);
        }

        public void Send(INotification notification)
        {
            List<INotifiable> current;
            lock (receiversLock)
                current = receivers.ToList();
            foreach (var receiver in current)
                receiver.ReceiveNotification(notification);
        }
    }
}
