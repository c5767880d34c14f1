/*
 * Declares five events a listener can subscribe to: server and portal connection changes share one
 * argument type, item release and item deletion share another, and document activation uses plain
 * EventArgs.
 */
using System;
using Melnotro.DesignReuse.Contracts.Events;

namespace Melnotro.DesignReuse.Contracts.Interfaces.Services
{
    /// <summary>
    ///     Abstract API for the NotificationCentre service.
    /// </summary>
    public interface INotificationService
    {
        event EventHandler<ConnectionChangedEventArgs> ServerConnectionChanged;
        event EventHandler<ConnectionChangedEventArgs> PortalConnectionChanged;
        event EventHandler<ReuseItemChangedEventArgs> ItemReleased;
        event EventHandler<ReuseItemChangedEventArgs> ItemsDeleted;
        event EventHandler<EventArgs> DocumentActivating;
    }
}
