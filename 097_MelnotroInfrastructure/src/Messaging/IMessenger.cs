using System;

namespace Melnotro.Infrastructure.Messaging
{
    /// <summary>
    /// Delivers each message sent under type T to the actions registered for T.
    /// </summary>
    public interface IMessenger
    {
        void Register<T>(object recipient, Action<T> action);

        /// <summary>
        /// When receiveDerivedMessagesToo is true, messages of types derived from T (or
        /// implementing T) reach the action as well.
        /// </summary>
        void Register<T>(object recipient, bool receiveDerivedMessagesToo, Action<T> action);

        void Send<T>(T message);

        void Unregister<T>(object recipient, Action<T> action);

        /// <summary>
        /// Removes the recipient's registration of the action for T made under the token.
        /// </summary>
        void Unregister<T>(object recipient, object token, Action<T> action);
    }
}
