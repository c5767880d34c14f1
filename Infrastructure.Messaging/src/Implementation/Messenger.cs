/*
 * Keeps one list of registrations guarded by a lock: Register adds to it and Unregister filters
 * it. Send copies the matching entries out under the lock and then invokes them without holding
 * it. Matching compares the token with Equals and the message type with the compile-time type
 * argument of Send, not the message's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Messaging.Interfaces;

namespace Infrastructure.Messaging.Implementation
{
    /// <summary>
    /// The messenger: a message sent under type T reaches the actions registered for T (and, when
    /// they asked for it, the actions registered for a base type or interface of T) whose token
    /// equals the token it was sent with; messages sent without a token reach only actions
    /// registered without one. Recipients are held until they unregister.
    /// </summary>
    public class Messenger : IMessenger
    {
        /// <summary>
        /// This lock serialises only the lazy creation of Default, separately from each instance's
        /// own lock.
        /// </summary>
        private static readonly object DefaultLock = new object();
        private static Messenger defaultMessenger;

        private readonly object sync = new object();
        private readonly List<Registration> registrations = new List<Registration>();

        /// <summary>
        /// One messenger for the callers that share no other.
        /// </summary>
        public static Messenger Default
        {
            get
            {
                lock (DefaultLock)
                {
                    // The first caller creates the instance, and every later caller gets that same
                    // object.
                    return defaultMessenger ??= new Messenger();
                }
            }
        }

        /// <summary>
        /// Registering the same recipient and action twice adds two entries, so each send calls the
        /// action twice.
        /// </summary>
        public void Register<T>(object recipient, Action<T> action)
        {
            Add(recipient, null, false, action);
        }

        /// <summary>
        /// A token registration never receives derived messages, because receiveDerived is fixed to
        /// false.
        /// </summary>
        public void Register<T>(object recipient, object token, Action<T> action)
        {
            Add(recipient, token, false, action);
        }

        /// <summary>
        /// With true, a registration for object receives every untokened message, because object is
        /// assignable from every sent type.
        /// </summary>
        public void Register<T>(object recipient, bool receiveDerivedMessagesToo, Action<T> action)
        {
            Add(recipient, null, receiveDerivedMessagesToo, action);
        }

        public void Send<T>(T message)
        {
            // A send without a token reaches only registrations whose token is null, since
            // Equals(null, null) is true.
            Deliver(message, null);
        }

        public void Send<T>(T message, object token)
        {
            Deliver(message, token);
        }

        public void Unregister(object recipient)
        {
            // Removes every entry of the recipient, whatever its message type, token or action.
            Remove(r => ReferenceEquals(r.Recipient, recipient));
        }

        public void Unregister<T>(object recipient)
        {
            Remove(r => ReferenceEquals(r.Recipient, recipient) && r.MessageType == typeof(T));
        }

        public void Unregister<T>(object recipient, Action<T> action)
        {
            // Delegate equality compares target and method, so a different lambda instance with
            // the same body may not match and remove nothing.
            Remove(r => ReferenceEquals(r.Recipient, recipient) && r.MessageType == typeof(T) && Equals(r.Action, action));
        }

        public void Unregister<T>(object recipient, object token, Action<T> action)
        {
            Remove(r => ReferenceEquals(r.Recipient, recipient) && r.MessageType == typeof(T)
                        && Equals(r.Token, token) && Equals(r.Action, action));
        }

        private void Add<T>(object recipient, object token, bool receiveDerived, Action<T> action)
        {
            // A null recipient is accepted; only the action is checked.
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            lock (sync)
            {
                // Stores a wrapper that casts the object back to T. The original delegate is kept
                // too, so that Unregister can compare against it.
                registrations.Add(new Registration(recipient, typeof(T), token, receiveDerived, action, m => action((T)m)));
            }
        }

        private void Remove(Func<Registration, bool> match)
        {
            lock (sync)
            {
                // The match runs under the same lock as Add and the snapshot in Deliver, so
                // removal never interleaves with them.
                registrations.RemoveAll(r => match(r));
            }
        }

        private void Deliver<T>(T message, object token)
        {
            // typeof(T) is the declared type, so Send<object>("x") reaches object registrations
            // and never string ones.
            var sentType = typeof(T);
            Registration[] targets;
            lock (sync)
            {
                // A snapshot: actions may register or unregister while the message is delivered.
                targets = registrations.Where(r => r.Accepts(sentType, token)).ToArray();
            }

            // Actions run outside the lock, and an exception from one of them stops delivery to
            // the targets after it.
            foreach (var target in targets)
            {
                target.Invoke(message);
            }
        }

        /// <summary>
        /// Holds the recipient strongly, so a registered object stays reachable until it is
        /// unregistered.
        /// </summary>
        private sealed class Registration
        {
            private readonly Action<object> invoke;

            public Registration(object recipient, Type messageType, object token, bool receiveDerived,
                Delegate action, Action<object> invoke)
            {
                Recipient = recipient;
                MessageType = messageType;
                Token = token;
                ReceiveDerived = receiveDerived;
                Action = action;
                this.invoke = invoke;
            }

            public object Recipient { get; }
            public Type MessageType { get; }
            public object Token { get; }
            public bool ReceiveDerived { get; }
            public Delegate Action { get; }

            public bool Accepts(Type sentType, object token)
            {
                // The token is checked first, so a derived-type match never crosses tokens.
                if (!Equals(Token, token))
                    return false;

                // For example, a registration for IEnumerable with derived messages on accepts a
                // sent List<int>, while one without them accepts only an exact IEnumerable send.
                return MessageType == sentType || (ReceiveDerived && MessageType.IsAssignableFrom(sentType));
            }

            public void Invoke(object message) => invoke(message);
        }
    }
}
