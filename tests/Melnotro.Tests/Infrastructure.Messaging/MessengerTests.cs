/*
 * Checks Messenger's delivery rules. A recipient registers actions per message type, optionally
 * narrowed by a token or widened to derived types. Send reaches only the registrations that match
 * both the message's type and its token. Unregister can remove a whole recipient, one action, or
 * one type. MessageList is also covered: it keeps each message together with the type it was added
 * under, drops duplicates through a comparer, and then sends each entry through the messenger.
 */
using System.Collections.Generic;
using Infrastructure.Messaging.Implementation;
using Infrastructure.Messaging.Interfaces;
using Xunit;

namespace Melnotro.Tests.InfrastructureMessaging
{
    public class MessengerTests
    {
        /// <summary>
        /// Keeps its sender, which the SameSender comparer uses to treat two Ping messages as
        /// equal.
        /// </summary>
        private class Ping : IMessage
        {
            public Ping(object sender) { Sender = sender; }
            public object Sender { get; }
        }

        /// <summary>
        /// A derived type. The second test shows it reaches only a registration made with the
        /// derived-types flag, not the plain Ping registrations.
        /// </summary>
        private class LoudPing : Ping
        {
            public LoudPing(object sender) : base(sender) { }
        }

        private class Pong : IMessage
        {
            /// <summary>
            /// Sender is always null. Pong exists only to be a type that is not a Ping.
            /// </summary>
            public object Sender => null;
        }

        [Fact]
        public void A_message_reaches_its_subscribers_and_not_those_of_other_types_or_unregistered_ones()
        {
            var messenger = new Messenger();
            var pings = new List<string>();
            var pongs = 0;
            object a = new object(), b = new object(), c = new object();
            messenger.Register<Ping>(a, m => pings.Add("a"));
            messenger.Register<Ping>(b, m => pings.Add("b"));
            messenger.Register<Pong>(c, m => pongs++);
            // Unregister(b) drops every registration b holds, so "b" is never logged.
            messenger.Unregister(b);

            var ping = new Ping(this);
            Ping received = null;
            // c already holds a Pong action. This Ping action sits beside it. The assertions show
            // the same instance arrives, not a copy.
            messenger.Register<Ping>(c, m => received = m);
            messenger.Send(ping);

            Assert.Equal(new[] { "a" }, pings);
            Assert.Same(ping, received);
            Assert.Equal(0, pongs);
        }

        [Fact]
        public void A_token_narrows_delivery_and_derived_messages_reach_only_who_asked_for_them()
        {
            var messenger = new Messenger();
            var log = new List<string>();
            var token = new object();
            messenger.Register<Ping>(this, m => log.Add("plain"));
            // Sending with this token reaches only this registration. The plain and derived
            // registrations stay silent, so the log holds just "token".
            messenger.Register<Ping>(this, token, m => log.Add("token"));
            // The true flag accepts subtypes of Ping. It receives the LoudPing below but not the
            // token send above.
            messenger.Register<Ping>(this, true, m => log.Add("derived"));

            messenger.Send(new Ping(this), token);
            Assert.Equal(new[] { "token" }, log);

            log.Clear();
            // LoudPing carries no token and is not exactly a Ping, so neither the plain nor the
            // token registration fires.
            messenger.Send(new LoudPing(this));
            Assert.Equal(new[] { "derived" }, log);
        }

        [Fact]
        public void Unregistering_one_action_of_a_type_keeps_the_recipients_other_actions()
        {
            var messenger = new Messenger();
            var log = new List<string>();
            System.Action<Ping> first = m => log.Add("first");
            messenger.Register(this, first);
            messenger.Register<Ping>(this, m => log.Add("second"));
            messenger.Register<Pong>(this, m => log.Add("pong"));

            // Removal matches the delegate instance, which is why first is kept in a variable and
            // passed again.
            messenger.Unregister(this, first);
            messenger.Send(new Ping(this));
            // Removes only this recipient's Pong actions, so the Pong sent next logs nothing.
            messenger.Unregister<Pong>(this);
            messenger.Send(new Pong());

            Assert.Equal(new[] { "second" }, log);
        }

        [Fact]
        public void A_message_list_sends_each_message_under_the_type_it_was_added_with_dropping_duplicates()
        {
            var messenger = new Messenger();
            var log = new List<string>();
            messenger.Register<IMessage>(this, m => log.Add("as IMessage"));
            messenger.Register<Ping>(this, m => log.Add("as Ping"));
            var list = new MessageList();
            var sender = new object();
            // Stored under IMessage. The next Add infers Ping as the type.
            list.Add<IMessage>(new Ping(sender));
            list.Add(new Ping(sender));
            list.Add(new Ping(new object()));

            // The first two share a sender, so the later one is dropped and the IMessage-typed
            // entry is kept. It reaches only the IMessage registration. The third message, with
            // its own sender, goes out as Ping, which gives exactly "as IMessage" then "as Ping".
            list.Distinct(new SameSender());
            foreach (var typed in list.TypedMessages)
                typed.Send(messenger);

            Assert.Equal(new[] { "as IMessage", "as Ping" }, log);
        }

        private class SameSender : IEqualityComparer<IMessage>
        {
            public bool Equals(IMessage x, IMessage y) => ReferenceEquals(x.Sender, y.Sender);
            /// <summary>
            /// A constant hash puts every message in one bucket, so Equals alone decides, by
            /// comparing sender references.
            /// </summary>
            public int GetHashCode(IMessage obj) => 0;
        }
    }
}
