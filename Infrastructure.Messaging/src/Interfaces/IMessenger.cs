using System;

namespace Infrastructure.Messaging.Interfaces
{
    /// <summary>
    /// Delivers messages to the actions registered for their type. Registrations are kept per
    /// recipient, so a recipient can drop all of its registrations at once.
    /// </summary>
    public interface IMessenger
    {
        /// <summary>
        /// Registers an action for messages of exactly type T sent without a token.
        /// </summary>
        void Register<T>(object recipient, Action<T> action);

        /// <summary>
        /// Registers an action for messages of type T sent with a token equal to <paramref name="token"/>.
        /// </summary>
        void Register<T>(object recipient, object token, Action<T> action);

        /// <summary>
        /// When receiveDerivedMessagesToo is true, messages sent under a type derived from T (or
        /// implementing T) reach the action as well.
        /// </summary>
        void Register<T>(object recipient, bool receiveDerivedMessagesToo, Action<T> action);

        /// <summary>
        /// Sends the message, under type T, to the actions registered without a token.
        /// </summary>
        void Send<T>(T message);

        /// <summary>
        /// Sends the message, under type T, to the actions registered with an equal token.
        /// </summary>
        void Send<T>(T message, object token);

        /// <summary>
        /// Removes every registration of the recipient.
        /// </summary>
        void Unregister(object recipient);

        /// <summary>
        /// Removes the recipient's registrations for type T.
        /// </summary>
        void Unregister<T>(object recipient);

        /// <summary>
        /// Removes the recipient's registrations of this action for type T.
        /// </summary>
        void Unregister<T>(object recipient, Action<T> action);

        /// <summary>
        /// Removes the recipient's registrations of this action for type T under this token.
        /// </summary>
        void Unregister<T>(object recipient, object token, Action<T> action);
    }
}
