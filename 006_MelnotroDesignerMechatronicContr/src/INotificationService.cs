using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Process received notification message.
    /// </summary>
    /// <param name="argSubscriber"></param>
    /// <param name="argMessage"></param>
    public delegate void ProcessNotificationHandler(INotificationService argSubscriber, NotificationMessage argMessage);

    /// <summary>
    /// NotificationService
    /// </summary>
    public interface INotificationService
    {
        /// <summary>
        /// add event on new notification
        /// </summary>
        event EventHandler<NewNotificationEventArgs> OnNewNotificationHandler;

        event EventHandler<NewNotificationEventExArgs> NewNotificationEx;

        /// <summary>
        /// The string overload sends to a project given by its guid.
        /// </summary>
        void SendNotification(NotificationMessage message);
        void SendNotification(string argProjectGuid, string message);

        /// <summary>
        /// Subscribe to server notification channel
        /// </summary>
        /// <param name="argProjectGuid"></param>
        void Subscribe(string argProjectGuid);

        void Unsubscribe(string argProjectGuid);
    }
}
