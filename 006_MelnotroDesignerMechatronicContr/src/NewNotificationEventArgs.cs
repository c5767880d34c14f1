using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// A new notification event args class used to broadcast a new notification received.
    /// </summary>
    public class NewNotificationEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the NewNotificationEventArgs class.
        /// </summary>
        public NewNotificationEventArgs()
        {
        }

        /// <summary>
        /// Notification message content.
        /// </summary>
        public string NotificationText { get; set; }
    }
}
