/*
 * Registers notification callbacks; the Guid returned on registration is the key for removing one
 * later.
 */
using System;

namespace Melnotro.Melmedex.Collaboration.Common
{
    public interface IDispatchNotification
    {
        Guid AddNotificationHandler(Action<RT_ClientServerInterface.INotification> handler);

        void RemoveNotificationHandler(Guid handlerId);
    }
}
