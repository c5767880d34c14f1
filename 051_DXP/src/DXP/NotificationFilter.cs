using System;
using System.Collections.Generic;

namespace DXP
{
    /// <summary>
    /// The filter of a handler registered with IClient.RegisterFilteredNotificationHandler, built
    /// condition by condition: ToString gives the conditions in the order they were added, joined by
    /// ';', each as Name=Value (the form FilteredNotificationHandler's Filter has).
    /// </summary>
    public class NotificationFilter
    {
        private readonly List<string> conditions = new List<string>();

        public NotificationFilter WithCode(int aCode)
        {
            conditions.Add("Code=" + aCode);
            return this;
        }

        /// <summary>Notifications that are of the interface with this IID.</summary>
        public NotificationFilter WithNotification(Guid aNotificationIID)
        {
            conditions.Add("Notification=" + aNotificationIID.ToString("B").ToUpperInvariant());
            return this;
        }

        public override string ToString() => string.Join(";", conditions);
    }
}
