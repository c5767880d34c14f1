namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// A new notification event extended args class used to broadcast a new notification received.
    /// </summary>
    public class NewNotificationEventExArgs : NewNotificationEventArgs
    {
        /// <summary>
        /// Readonly, so the message attached at construction cannot be swapped out later; a null
        /// message is accepted as it is.
        /// </summary>
        private readonly NotificationMessage message;

        /// <summary>
        /// Initializes a new instance of the NewNotificationEventExArgs class.
        /// </summary>
        public NewNotificationEventExArgs(string notificationText, NotificationMessage message)
        {
            this.message = message;
            NotificationText = notificationText;
        }
        /// <summary>
        /// Message received with the notification.
        /// </summary>
        public NotificationMessage Message
        {
            get { return message; }
        }
    }
}
