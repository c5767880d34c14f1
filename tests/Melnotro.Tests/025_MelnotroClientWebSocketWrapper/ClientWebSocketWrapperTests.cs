using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using WebSocketSharp.Server;
using Xunit;
using Wrapper = Melnotro.ClientWebSocketWrapper.ClientWebSocketWrapper;

namespace Melnotro.Tests.ClientWebSocket
{
    /// <summary>
    /// Part 025: a connection to a local web-socket server carries the session and client cookies,
    /// sends once open and no longer after Close; before it opens, Send throws. (The host callbacks go
    /// through the WPF dispatcher, whose Invoke(Action) Mono lacks: they are not followed here.)
    /// </summary>
    public class ClientWebSocketWrapperTests
    {
        private sealed class Receiver : WebSocketBehavior
        {
            public static string Received;

            protected override void OnMessage(WebSocketSharp.MessageEventArgs e)
                => Received = $"{e.Data} {Context.CookieCollection["IDS_SessionId"]?.Value} {Context.CookieCollection["ClientID"]?.Value}";
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        [Fact]
        public void Connection_sends_with_its_cookies_once_open_and_not_after_close()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new WebSocketServer(IPAddress.Loopback, port, false);
            server.AddWebSocketService<Receiver>("/events");
            server.Start();
            try
            {
                var wrapper = new Wrapper($"ws://127.0.0.1:{port}/events", "S-1", "C-1", null);
                Assert.Throws<Exception>(() => { wrapper.Send("too early"); });

                wrapper.Start();
                Assert.True(WaitFor(wrapper.GetCanReceiveOrSend));
                wrapper.Send("hello");
                Assert.True(WaitFor(() => Receiver.Received != null));
                Assert.Equal("hello S-1 C-1", Receiver.Received);

                wrapper.Close(4001, "done");
                Assert.True(WaitFor(() => !wrapper.GetCanReceiveOrSend()));
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
