/*
 * Observers are held in one shared list, added under a lock; sending works on a copy, so every
 * observer subscribed when sending starts is called on the sender's thread.
 */
using System.Collections.Generic;
using VaultExplorer.Common.NotificationEntities;

namespace VaultExplorer.Common.Managers
{
    /// <summary>
    /// The explorer's notifications: made by kind and handed to every subscribed observer, in the
    /// order they subscribed.
    /// </summary>
    public sealed class NotificationManager
    {
        private readonly List<NotificationObserver> observers = new List<NotificationObserver>();

        public static NotificationManager Instance { get; } = new NotificationManager();

        public void Subscribe(NotificationObserver observer)
        {
            // There is no duplicate check, so an observer subscribed twice receives each
            // notification twice.
            lock (observers)
                observers.Add(observer);
        }

        public Notification CreateNotification(NotificationTypes type) => new Notification(type);

        public void SendNotification(Notification notification)
        {
            NotificationObserver[] current;
            // The copy lets an observer subscribe during delivery without altering the list being
            // walked, and no lock is held while observers run.
            lock (observers)
                current = observers.ToArray();
            foreach (var observer in current)
                observer.Receive(this, notification);
        }
    }
}
