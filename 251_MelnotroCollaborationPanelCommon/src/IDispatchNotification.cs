/*
 * Registers notification callbacks. The returned Guid is the key to pass to
 * RemoveNotificationHandler to unregister.
 */
using DXP;
using RT_ClientServerInterface;
using System;

namespace Melnotro.CollaborationPanel.Common
{
    public interface IDispatchNotification
    {
        Guid AddNotificationHandler(Action<INotification> handler);
        void RemoveNotificationHandler(Guid handlerId);
    }
}
