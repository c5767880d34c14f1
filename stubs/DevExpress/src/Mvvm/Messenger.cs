// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DevExpress.Mvvm {
    /// <summary>Sends messages to the recipients that registered for their type.</summary>
    public interface IMessenger {
        void Register<TMessage>(object recipient, Action<TMessage> action);
        void Register<TMessage>(object recipient, object token, Action<TMessage> action);
        void Send<TMessage>(TMessage message);
        void Send<TMessage>(TMessage message, object token);
    }

    /// <summary>
    /// A message reaches each action registered for exactly its type (the type argument of Send)
    /// and the same token: a registration without a token gets only messages sent without one.
    /// Recipients are held weakly: a recipient that is gone gets nothing more and its actions go
    /// with it. Actions run in the order they were registered.
    /// </summary>
    public class Messenger : IMessenger {
        static IMessenger defaultMessenger;
        readonly object sync = new object();
        readonly bool isMultiThreadSafe;
        readonly List<WeakReference> recipients = new List<WeakReference>();
        readonly ConditionalWeakTable<object, List<Registration>> registrations = new ConditionalWeakTable<object, List<Registration>>();
        long order;

        public Messenger(bool isMultiThreadSafe) {
            this.isMultiThreadSafe = isMultiThreadSafe;
        }
        /// <summary>Actions held as their recipients are: weakly, the only way this messenger holds them.</summary>
        public Messenger(bool isMultiThreadSafe, ActionReferenceType actionReferenceType) : this(isMultiThreadSafe) {
        }
        public static IMessenger Default {
            get { return defaultMessenger ?? (defaultMessenger = new Messenger(true)); }
        }
        public void Register<TMessage>(object recipient, Action<TMessage> action) {
            Register(recipient, null, action);
        }
        public void Register<TMessage>(object recipient, object token, Action<TMessage> action) {
            if(recipient == null)
                throw new ArgumentNullException(nameof(recipient));
            if(action == null)
                throw new ArgumentNullException(nameof(action));
            lock(sync) {
                List<Registration> list;
                if(!registrations.TryGetValue(recipient, out list)) {
                    list = new List<Registration>();
                    registrations.Add(recipient, list);
                    recipients.Add(new WeakReference(recipient));
                }
                list.Add(new Registration(typeof(TMessage), token, action, order++));
            }
        }
        public void Send<TMessage>(TMessage message) {
            Send(message, null);
        }
        public void Send<TMessage>(TMessage message, object token) {
            var actions = new List<Registration>();
            lock(sync) {
                recipients.RemoveAll(x => !x.IsAlive);
                foreach(var reference in recipients) {
                    object recipient = reference.Target;
                    List<Registration> list;
                    if(recipient == null || !registrations.TryGetValue(recipient, out list))
                        continue;
                    actions.AddRange(list.Where(x => x.MessageType == typeof(TMessage) && Equals(x.Token, token)));
                }
            }
            foreach(var registration in actions.OrderBy(x => x.Order))
                ((Action<TMessage>)registration.Action)(message);
        }

        sealed class Registration {
            public Registration(Type messageType, object token, Delegate action, long order) {
                MessageType = messageType;
                Token = token;
                Action = action;
                Order = order;
            }
            public Type MessageType { get; }
            public object Token { get; }
            public Delegate Action { get; }
            public long Order { get; }
        }
    }
}
