using System;

namespace Melnotro.Infrastructure.Messaging
{
    /// <summary>
    /// The messenger of the MVVM Light toolkit behind <see cref="IMessenger"/>: each instance has
    /// its own subscriptions. Recipients are held weakly, as that toolkit does.
    /// </summary>
    public class GalaSoftMessenger : IMessenger
    {
        private readonly global::GalaSoft.MvvmLight.Messaging.IMessenger messenger = new global::GalaSoft.MvvmLight.Messaging.Messenger();

        public void Register<T>(object recipient, Action<T> action)
        {
            messenger.Register(recipient, action);
        }

        public void Register<T>(object recipient, bool receiveDerivedMessagesToo, Action<T> action)
        {
            messenger.Register(recipient, receiveDerivedMessagesToo, action);
        }

        public void Send<T>(T message)
        {
            messenger.Send(message);
        }

        public void Unregister<T>(object recipient, Action<T> action)
        {
            messenger.Unregister(recipient, action);
        }

        public void Unregister<T>(object recipient, object token, Action<T> action)
        {
            messenger.Unregister(recipient, token, action);
        }
    }
}
