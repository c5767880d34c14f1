using System;
using Melnotro.Infrastructure.Commands.Interfaces;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Infrastructure.Interfaces
{
    /// <summary>
    /// Delegate to notify that Document context has changed.
    /// </summary>
    public delegate void DocumentContextChangedEventHandler( IDocumentContext sender, DocumentContextChangedEventArgs args );

    /// <summary>
    /// Delegate to notify that command transaction has been started.
    /// </summary>
    public delegate void CommandTransactionEventHandler( IDocumentContext sender,CommandTransactionEventArgs args );

    /// <summary>
    /// IDocumentContext defines a way to perform all changes on the document for both
    /// simple and undo/redo operations.
    /// </summary>
    public interface IDocumentContext
    {
        /// <summary>
        /// Context that is used for different changes on the document.
        /// </summary>
        ICommandContext CommandContext { get; }

        /// <summary>
        /// Sends message with specific type to document's listeners.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="message">message to be sended</param>
        void SendMessage<T>( T message ) where T : IMessage;

        /// <summary>
        /// Sends message with specific type to document's listeners.
        /// Message is cloned prior to send.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="message">message to be sended</param>
        void SendMessageSafe<T>( T message ) where T : IMessage;

        /// <summary>
        /// Sends typed message to document's listeners.
        /// Message is cloned prior to send.
		/// Result type is pricessed.
        /// </summary>
        /// <param name="typedMessage">message to be sended</param>
        void SendTypedMessageSafe( ITypedMessage typedMessage );

        /// <summary>
        /// Listeners are keyed by recipient, so RemoveListener(recipient) drops all its
        /// registrations at once.
        /// </summary>
        void AddListener<T>( object recipient, Action<T> action ) where T : IMessage;
        /// <summary>
        /// The token narrows delivery to messages sent with a matching token.
        /// </summary>
        void AddListener<T>( object recipient, object token, Action<T> action ) where T : IMessage;
        /// <summary>
        /// When receiveDerivedMessagesToo is true, messages of types derived from T also reach the
        /// action.
        /// </summary>
        void AddListener<T>( object recipient, bool receiveDerivedMessagesToo, Action<T> action ) where T : IMessage;

        /// <summary>
        /// Removes every listener of the recipient regardless of message type.
        /// </summary>
        void RemoveListener( object recipient );
        /// <summary>
        /// Removes only the recipient's listeners for message type T.
        /// </summary>
        void RemoveListener<T>( object recipient ) where T : IMessage;
        /// <summary>
        /// Removes just this action for T; other actions of the same recipient remain.
        /// </summary>
        void RemoveListener<T>( object recipient, Action<T> action ) where T : IMessage;
        /// <summary>
        /// Removal must use the same token as the registration to match it.
        /// </summary>
        void RemoveListener<T>( object recipient, object token, Action<T> action ) where T : IMessage;

        /// <summary>
        /// Registers handler that will be called when document context
        /// has been changed (undo/redo/merge operation).
        /// </summary>
        event DocumentContextChangedEventHandler OnContextChanged;

        /// <summary>
        /// Registers handler that will be called when a command transaction
        /// has been started.
        /// </summary>
        event CommandTransactionEventHandler OnCommandTransactionStarted;
    }
}
