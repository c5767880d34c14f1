/*
 * Adapts a WebSocketSharp connection to the host's client-socket interface. The constructor sets
 * up TLS, the proxy and two cookies and wires the socket events. Start begins an asynchronous
 * connect, and Send and Close forward to the socket. Socket and timer events are passed with a
 * blocking Invoke to the dispatcher of the thread that built the object, and the callback manager
 * is called there. Two timers track the connection: a one-shot 15-second connect timeout, stopped
 * on open or error, and a 60-second ping timer that runs from open until close; neither starts
 * while no callback manager is set.
 */
using System;
using System.Security.Authentication;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using Melnotro.Sdk.DxpAppServer;
using RT_ClientServerInterface;
using WebSocketSharp;
using WebSocketSharp.Net;

namespace Melnotro.ClientWebSocketWrapper
{
    public class ClientWebSocketWrapper : IClientWebSocket
    {
        private const string CookieNameClientID = "ClientID";
        private const string CookieNameSessionID = "IDS_SessionId";
        private const string CConnectionIsNotOpen = "It is impossible to send data, because connection is not open.";
        private const int DefaultConnectionTimeout = 15;
        private const int PingPeriod = 60;
        private readonly WebSocket webSocket;
        /// <summary>
        /// Captured in the constructor; every callback-manager call runs on this dispatcher's
        /// thread.
        /// </summary>
        private readonly Dispatcher dispatcher;
        private Timer connectionTimer;
        private Timer pingTimer;
        /// <summary>
        /// May be replaced or set to null at any time; each use is null-conditional, and null also
        /// keeps the timers from starting.
        /// </summary>
        private IClientWebSocketCallBackManager callBackManager;

        public ClientWebSocketWrapper(string uri, string sessionId, string clientId, IClientWebSocketCallBackManager callBackManager)
        {
            // CurrentDispatcher creates a dispatcher for this thread if none exists; callbacks
            // only run while that thread processes its dispatcher queue.
            dispatcher = Dispatcher.CurrentDispatcher;
            this.callBackManager = callBackManager;
            webSocket = new WebSocket(uri);

            if (webSocket.IsSecure)
            {
                // Adds TLS 1.1 and 1.2 to the protocols already enabled for secure URIs rather
                // than replacing them.
                webSocket.SslConfiguration.EnabledSslProtocols |= SslProtocols.Tls11 | SslProtocols.Tls12;
            }

            ProxyInfo proxyInfo = ClientUtils.GetProxyInfo(new Uri(uri), null);

            // A proxy is set only when the mode is non-zero and an address exists; otherwise the
            // socket connects directly.
            if (proxyInfo.Mode != 0 && proxyInfo.Address != null)
            {
                webSocket.SetProxy(proxyInfo.Address.ToString(), proxyInfo.User, proxyInfo.Password);
            }

            // Both identifiers travel as cookies on the handshake request.
            SetCookie(webSocket, CookieNameSessionID, sessionId);
            SetCookie(webSocket, CookieNameClientID, clientId);
            webSocket.OnOpen += OnWebSocketOpen;
            webSocket.OnClose += OnWebSocketClose;
            webSocket.OnMessage += OnWebSocketMessage;
            webSocket.OnError += OnWebSocketError;
            // The session id is masked, so the log shows only whether it was present.
            Logger.Debug($"ClientWebSocketProvider created (uri:'{uri}';sessionId:'{(string.IsNullOrEmpty(sessionId) ? "" : "***")}'; clientId:'{clientId}')");
        }

        /// <summary>
        /// Invoke is synchronous: the calling socket or timer thread waits until the dispatcher
        /// thread has run the action.
        /// </summary>
        private void Synchronize(Action action)
        {
            dispatcher.Invoke(action);
        }

        private static Timer CreateTimer(TimerCallback callback)
        {
            // Due time and period are both infinite, so the timer stays idle until Change is
            // called.
            return new Timer(callback, null, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Takes the field by ref so it can clear it; a repeated call returns early because the
        /// timer is already null.
        /// </summary>
        private static void StopTimer(ref Timer timer)
        {
            if (timer == null)
            {
                return;
            }

            timer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
            timer.Dispose();
            timer = null;
        }

        /// <summary>
        /// Passing null stops pending timeouts and pings; later events are still marshalled but are
        /// forwarded to no one.
        /// </summary>
        public void SetCallBackManager(IClientWebSocketCallBackManager callBackManager)
        {
            this.callBackManager = callBackManager;

            if (callBackManager == null)
            {
                StopConnectionTimer();
                StopPingTimer();
            }
        }

        public void Start()
        {
            Logger.Debug("ConnectAsync");

            try
            {
                // The connect timer is armed only after ConnectAsync returns; if ConnectAsync
                // throws, no timer starts and the exception is only logged.
                webSocket.ConnectAsync();
                StartConnectionTimer();
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, "ConnectAsync call caused an exception");
            }
        }

        public void Close(int argCloseCode, string argCloseReason)
        {
            // Codes not defined in CloseStatusCode fall back to 1000: 4000 becomes 1000 and 1001
            // is kept. The ushort cast truncates, so 66537 becomes 1001.
            var closeStatusCode = Enum.IsDefined(typeof(CloseStatusCode), (ushort)argCloseCode) ? (ushort)argCloseCode : 1000;
            CloseStatusCode closeStatus = (CloseStatusCode)closeStatusCode;
            Logger.Debug($"Close called (CloseCode:'{argCloseCode}'; CloseReason:'{argCloseReason}')");

            try
            {
                webSocket.CloseAsync(closeStatus, argCloseReason);
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, "CloseAsync call caused an exception");
            }
        }

        public void Send(string argMessage)
        {
            // Throws only when the socket is not open; later send failures are logged rather than
            // thrown, and the completion result is ignored.
            if (webSocket != null && webSocket.ReadyState != WebSocketState.Open)
            {
                Logger.Debug(CConnectionIsNotOpen);
                throw new Exception(CConnectionIsNotOpen);
            }

            try
            {
                webSocket.SendAsync(argMessage, (bool isComplete) => { });
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, "SendAsync call caused an exception");
            }
        }

        public bool GetCanReceiveOrSend()
        {
            return webSocket != null && webSocket.ReadyState == WebSocketState.Open;
        }

        private void SetCookie(WebSocket webSocket, string name, string value)
        {
            Cookie cookie = new Cookie(name, value) {
                HttpOnly = true,
                Secure = true
            };

            webSocket.SetCookie(cookie);
        }

        private void OnWebSocketOpen(object sender, EventArgs args)
        {
            // The pending connect timeout is cancelled before the host is told, and then
            // keep-alive pings begin.
            StopConnectionTimer();
            StartPingTimer();
            Synchronize(() =>
            {
                Logger.Debug("OnConnected");
                callBackManager?.HandleOnOpen();
            });
        }

        private void OnWebSocketClose(object sender, CloseEventArgs args)
        {
            // Pings stop before the host receives the close code, reason and clean flag.
            StopPingTimer();
            Synchronize(() =>
            {
                Logger.Debug($"OnDisconnected (Status:'{args.Code}';StatusDescription:'{args.Reason}';Terminated:'{args.WasClean}'");
                callBackManager?.HandleOnClose(args.Code, args.Reason, args.WasClean);
            });
        }

        private void OnWebSocketMessage(object sender, MessageEventArgs args)
        {
            Synchronize(() =>
            {
                // Binary payloads are decoded as UTF-8 and delivered through the same text
                // callback; messages that are neither text nor binary are dropped.
                if (args.IsText)
                {
                    Logger.Debug("OnMessage: " + args.Data);
                    callBackManager?.HandleOnRead(args.Data);
                }
                else if (args.IsBinary)
                {
                    var message = Encoding.UTF8.GetString(args.RawData);
                    Logger.Debug("OnMessage: " + message);
                    callBackManager?.HandleOnRead(message);
                }
            });
        }

        private void OnWebSocketError(object sender, ErrorEventArgs args)
        {
            // An error cancels the connect timeout, so no timeout callback follows; the error is
            // only logged and the host is not notified.
            StopConnectionTimer();
            Synchronize(() =>
            {
                Logger.Fatal(args.Message);
            });
        }

        /// <summary>
        /// Fires once, 15 seconds after Start, unless an open or error event stopped the timer
        /// first.
        /// </summary>
        private void HandleConnectionTimeout(object state)
        {
            Synchronize(() =>
            {
                Logger.Debug("OnTimeout");
                callBackManager?.HandleOnTimeout();
            });
        }

        private void StartConnectionTimer()
        {
            StopTimer(ref connectionTimer);

            if (callBackManager != null)
            {
                connectionTimer = CreateTimer(HandleConnectionTimeout);
                connectionTimer.Change(TimeSpan.FromSeconds(DefaultConnectionTimeout), Timeout.InfiniteTimeSpan);
            }
        }

        private void StopConnectionTimer()
        {
            StopTimer(ref connectionTimer);
        }

        private void HandlePingTimer(object state)
        {
            try
            {
                // Runs on a timer thread, not the dispatcher; a false result or an exception is
                // only logged and leaves the connection as it is.
                if (!webSocket.Ping())
                {
                    Logger.Fatal("Ping failed");
                }
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, "Ping call caused an exception");
            }
        }

        private void StartPingTimer()
        {
            StopTimer(ref pingTimer);

            if (callBackManager != null)
            {
                pingTimer = CreateTimer(HandlePingTimer);
                // The first ping comes after 60 seconds and then one every 60 seconds until the
                // timer is stopped.
                pingTimer.Change(TimeSpan.FromSeconds(PingPeriod), TimeSpan.FromSeconds(PingPeriod));
            }
        }

        private void StopPingTimer()
        {
            StopTimer(ref pingTimer);
        }
    }
}
