/*
 * Keeps one WebSocket connection to the push notification service. Over it, the code subscribes to
 * channels keyed by project GUID, broadcasts messages and raises events for incoming ones.
 * InitClient builds a PushNotificationsClient from the current connection data and rebuilds it
 * when the vault session changes; CheckConnection then creates the socket through CreateWebSocket
 * when it is missing or dead. When a socket closes, a single background loop retries every 30
 * seconds; once more than ten tries have failed, it blocks reconnection for thirty minutes. The
 * client, socket, subscription list, block time and retry count are shared across threads under
 * syncObject. OnOpen resends every stored subscription and starts a one-minute heartbeat ping.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.ProjectsProxy;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using WebSocketSharp;

namespace Melnotro.Designer.Mechatronic.Services
{
    [Export(typeof(INotificationService))]
    public
    class NotificationService : INotificationService
    {
        /// <summary>
        /// UTC time before which reconnection is suppressed; MinValue means no block. The reconnect
        /// loop sets it and OnOpen clears it.
        /// </summary>
        DateTime blockedTill = DateTime.MinValue;
        object syncObject = new object();
        private static readonly TimeSpan BlockPeriod     = TimeSpan.FromMinutes(30);
        /// <summary>
        /// Static, so every instance of the service sends the same AppInstanceID cookie. The
        /// ClientID cookie, by contrast, is new for each socket.
        /// </summary>
        private static readonly string   AppInstanceId   = Guid.NewGuid().ToString();

        PushNotificationsClient client;
        string pushServiceUrl;
        WebSocket ws;
        /// <summary>
        /// Used as a 0/1 flag so that at most one reconnect loop runs. OnClose sets it with
        /// CompareExchange and the loop clears it in its finally block.
        /// </summary>
        int connectionTasks;

        [Import]
        IUiService uiService;

        [Import]
        IServerConnectionService serverConnectionService;

        [Import]
        IErrorHandlingService errorHandlingService;

        /// <summary>
        /// CreateWebSocket throws this only when asked to, so the reconnect loop can stop once the
        /// identity service reports the session invalid.
        /// </summary>
        class InvalidSessionException : Exception { }

        /// <summary>
        /// Serialized to JSON as the broadcast request. Subscribe and unsubscribe messages come
        /// from the client's GetSubscribeMessage and GetUnSubscribeMessage instead.
        /// </summary>
        [DataContract]
        class RequestParams
        {
            [DataMember]
            public string Operation { get; set; }
            [DataMember]
            public string ChannelName { get; set; }
            [DataMember]
            public string Data { get; set; }

            public const string Subscribe = "Subscribe";
            public const string UnSubscribe = "UnSubscribe";
            public const string Broadcast = "Broadcast";
        }

        public event EventHandler<NewNotificationEventArgs> OnNewNotificationHandler;
        public event EventHandler<NewNotificationEventExArgs> NewNotificationEx;

        /// <summary>
        /// Channel GUIDs subscribed on this connection. OnOpen uses the list to resubscribe after a
        /// reconnect, and it is cleared when the session changes.
        /// </summary>
        List<string> subscribed = new List<string>();

        /// <summary>
        /// Runs under syncObject inside the UI service's exception barrier. With no connection
        /// data, the client and socket are dropped; on a first call the client is built. When the
        /// session id changes, the old socket is closed and the subscriptions are forgotten, since
        /// they were made under the old session. CheckConnection runs after the lock is released,
        /// to open a socket if one is needed.
        /// </summary>
        void InitClient()
        {
            lock (syncObject)
            {
                uiService.ExceptionBarrier(() =>
                {
                    ServerConnectionData connectionData = null;
                    try
                    {
                        connectionData = serverConnectionService.CheckConnectionStatus(false);
                        if (connectionData != null)
                        {
                            if (client == null)
                            {
                                if (hostingEnvironmentService.HostApp == HostingApplicationType.PCAD)
                                {
                                    if (ServicePointManager.ServerCertificateValidationCallback == null)
                                        ServicePointManager.ServerCertificateValidationCallback = (senderX, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                                    ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
                                }
                                client = new PushNotificationsClient(connectionData.PushServiceUrl) { SessionID = connectionData.VaultSessionID };
                                sessionid = connectionData.VaultSessionID;
                                pushServiceUrl = client.GetChannelUrl(connectionData.PushServiceUrl);
                            }
                            else if (connectionData.VaultSessionID != client.SessionID)
                            {
                                // The old socket's handlers are detached before it closes, so its
                                // close event does not start the reconnect loop for a session that
                                // is being replaced.
                                if (ws != null)
                                {
                                    ws.OnMessage -= OnNotification;
                                    ws.OnClose -= OnClose;
                                    ws.OnOpen -= OnOpen;
                                    ws.CloseAsync();
                                }
                                client = new PushNotificationsClient(connectionData.PushServiceUrl) { SessionID = connectionData.VaultSessionID };
                                sessionid = connectionData.VaultSessionID;
                                pushServiceUrl = client.GetChannelUrl(connectionData.PushServiceUrl);
                                subscribed.Clear();
                                ws = null;
                            }
                        }
                    }
                    finally
                    {
                        // This runs even if CheckConnectionStatus throws, so a failed lookup also
                        // clears the client and the socket.
                        if (connectionData == null)
                        {
                            client = null;
                            DropSocket();
                        }
                    }
                }, true);
            }
            CheckConnection();
        }

        /// <summary>
        /// Returns true only when the identity service echoes the same session id. Returns false
        /// when it gives no result or the error says login is required. Returns null when there is
        /// no identity URL, when any other error occurs, or when a different session id comes back.
        /// </summary>
        public bool? IsSessionValid(ServerConnectionData connectionData)
        {
            if (connectionData == null || string.IsNullOrEmpty(connectionData.IdentityServiceUrl))
                return null;

            using (var ids = new IDSClient(connectionData.IdentityServiceUrl))
            {
                try
                {
                    var loginResult = ids.ValidateSession(connectionData.VaultSessionID, false);

                    if (loginResult == null)
                        return false;

                    if (loginResult.SessionId == connectionData.VaultSessionID)
                        return true;
                }
                catch (Exception ex)
                {
                    // The message is lower-cased first, so the text match ignores case.
                    if (ex.Message.ToLower().Contains("access denied! user login required for this service"))
                        return false;

                    errorHandlingService.Logger.Error($"Cannot validate the session due to {ex.Message}");
                    return null;
                }
            }

            return null;
        }

        void CreateWebSocket(bool throwOnInvalidsession = false)
        {
            try
            {
                if (ws == null)
                {
                    var conn = serverConnectionService.CheckConnectionStatus(false);
                    // Only an explicit false counts here, and null lets the attempt go ahead.
                    // Unless throwOnInvalidsession is set, even an invalid session still goes on
                    // to connect.
                    if (IsSessionValid(conn) == false)
                    {
                        if (throwOnInvalidsession)
                            throw new InvalidSessionException();
                    }
                    
                    if (conn != null)
                    {
                        // Rebuilds the client when it is missing, bound to another session, or has
                        // no channel URL. This also keeps sessionid in step for the cookie below.
                        if (client == null || conn.VaultSessionID != client.SessionID || pushServiceUrl == null)
                        {
                            client = new PushNotificationsClient(conn.PushServiceUrl) { SessionID = conn.VaultSessionID };
                            sessionid = conn.VaultSessionID;
                            pushServiceUrl = client.GetChannelUrl(conn.PushServiceUrl);
                        }
                    }

                    ws = new WebSocket(pushServiceUrl);

                    // For secure URLs, TLS 1.1 and 1.2 are added to whatever protocols are already
                    // enabled.
                    if (ws.IsSecure)
                        ws.SslConfiguration.EnabledSslProtocols |= SslProtocols.Tls11 | SslProtocols.Tls12;

                    var proxyInfo = ClientUtils.GetProxyInfo(ws.Url);
                    // The proxy is applied only when its mode is not NoProxy and it has an
                    // address.
                    if (proxyInfo.Mode != WebProxyMode.NoProxy && proxyInfo.Address != null)
                        ws.SetProxy(proxyInfo.Address.ToString(), proxyInfo.User, proxyInfo.Password);

                    // sessionid is set whenever the client is built, so the cookie carries the
                    // session of the current client.
                    ws.SetCookie(new WebSocketSharp.Net.Cookie("IDS_SessionId", sessionid));
                    ws.SetCookie(new WebSocketSharp.Net.Cookie("ClientID", Guid.NewGuid().ToString()));
                    ws.SetCookie(new WebSocketSharp.Net.Cookie("AppInstanceID", AppInstanceId));
                    ws.OnMessage += OnNotification;
                    ws.OnClose += OnClose;
                    ws.OnOpen += OnOpen;
                    errorHandlingService.Logger.Debug($"[NotificationService] Connecting to {pushServiceUrl} (AppInstanceID={AppInstanceId})");
                    // Connect is synchronous in WebSocketSharp. On success, OnOpen runs and
                    // resends the stored subscriptions.
                    ws.Connect();
                }
            }
            catch (InvalidSessionException)
            {
                // Rethrown so that the reconnect loop in OnClose can end.
                throw;
            }
            catch
            {
                // Any other failure is swallowed and leaves ws null, which CheckConnection and the
                // reconnect loop treat as not connected.
                ws = null;
            }
        }
        /// <summary>
        /// Detaches the handlers from the current socket, closes it and clears ws.
        /// </summary>
        private void DropSocket()
        {
            var old = ws;
            ws = null;
            if (old == null)
                return;
            old.OnMessage -= OnNotification;
            old.OnClose -= OnClose;
            old.OnOpen -= OnOpen;
            try
            {
                old.CloseAsync();
            }
            catch
            {
            }
        }

        System.Timers.Timer heartBeatTimer;
        string sessionid;
        private const int HeartbeatInterval = 60000;

        /// <summary>
        /// Runs on a timer thread every minute: it first makes sure a socket exists, then pings it.
        /// The socket is copied under the lock, so the ping uses one reference even if ws is
        /// cleared meanwhile.
        /// </summary>
        void HeartBeatTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            CheckConnection();

            WebSocket wsLcl;
            lock (syncObject)
                wsLcl = ws;
            if (wsLcl != null)
                wsLcl.Ping();
        }

        bool                    IsBlocked()         { lock (syncObject) return DateTime.UtcNow < blockedTill; }

        int connectionInProgress;
        /// <summary>
        /// The interlocked flag makes an overlapping call return at once instead of waiting for the
        /// lock, so that caller may find no socket yet. With no client, the socket reference is
        /// just cleared. A missing or dead socket is replaced only outside the block period.
        /// </summary>
        void CheckConnection(bool throwOnInvalidsession = false)
        {
            if (Interlocked.CompareExchange(ref connectionInProgress, 1, 0) != 0)
                return;

            lock (syncObject)
            {
                try
                {
                    if (client == null)
                    {
                        ws = null;
                        return;
                    }
                    if (ws == null || ws.IsAlive == false)
                    {
                        if (!IsBlocked())
                        {
                            DropSocket();
                            CreateWebSocket(throwOnInvalidsession);
                        }
                    }
                }
                finally
                {
                    // Returns the flag from 1 to 0. Because this is in finally, an
                    // InvalidSessionException from CreateWebSocket does not lock out later calls.
                    Interlocked.Decrement(ref connectionInProgress);
                }
            }
        }

        /// <summary>
        /// Sends on a worker task so the caller does not wait for the lock or the socket. With no
        /// socket the message is dropped, and send errors are only logged.
        /// </summary>
        public void SendNotification(NotificationMessage message)
        {
            CheckConnection();
            Task.Run(() =>
            {
                lock (syncObject)
                {
                    try
                    {
                        ws?.Send(GetBroadcastMessage(message.ChannelName, NotificationMessage.Serialize(message)));
                    }
                    catch (Exception ex)
                    {
                        errorHandlingService.Logger.Error(ex, "Failed to send nofifcation due to:" + ex.Message);
                    }
                }
            });
        }

        /// <summary>
        /// Same as above, but the payload goes out as given, with the project GUID as the channel
        /// name.
        /// </summary>
        public void SendNotification(string argProjectGuid, string message)
        {
            CheckConnection();
            Task.Run(() =>
            {
                lock (syncObject)
                {
                    try
                    {
                        ws?.Send(GetBroadcastMessage(argProjectGuid, message));
                    }
                    catch (Exception ex)
                    {
                        errorHandlingService.Logger.Error(ex, "Failed to send nofifcation due to:" + ex.Message);
                    }
                }
            });
        }

        /// <summary>
        /// Builds the broadcast request JSON. With no Order set, the serializer writes the members
        /// alphabetically, for example {"ChannelName":"p1","Data":"x","Operation":"Broadcast"}.
        /// </summary>
        public string GetBroadcastMessage(string channelName, string data)
        {
            var ser = new DataContractJsonSerializer(typeof(RequestParams));
            using (MemoryStream stream = new MemoryStream())
            {
                ser.WriteObject(stream, new RequestParams { ChannelName = channelName, Data = data, Operation = RequestParams.Broadcast });
                // Rewinds after writing so the reader starts at the beginning of the JSON.
                stream.Position = 0;
                return (new StreamReader(stream)).ReadToEnd();
            }
        }

        [Import]
        IHostingEnvironmentService hostingEnvironmentService;

        /// <summary>
        /// Calls InitClient first so that a client and socket exist. A GUID already in the list is
        /// ignored. The channel is recorded before sending, so if the send fails, OnOpen sends it
        /// again on the next connect. With no socket, nothing is recorded.
        /// </summary>
        public void Subscribe(string argProjectGuid)
        {
            InitClient();
            lock (syncObject)
            {
                if (ws != null && subscribed.Contains(argProjectGuid) == false)
                {
                    subscribed.Add(argProjectGuid);
                    try
                    {
                        ws.Send(client.GetSubscribeMessage(argProjectGuid));
                    }
                    catch
                    {
                        // this can throw ec WebSocket client is not connected
                    }
                }
            }
        }

        /// <summary>
        /// Uses CheckConnection rather than InitClient, so it never builds a client. The GUID is
        /// removed before sending, so a failed send still keeps it out of later resubscriptions.
        /// </summary>
        public void Unsubscribe(string argProjectGuid)
        {
            CheckConnection();
            lock (syncObject)
            {
                if (ws != null && subscribed.Contains(argProjectGuid) == true)
                {
                    subscribed.Remove(argProjectGuid);
                    try
                    {
                        ws.Send(client.GetUnSubscribeMessage(argProjectGuid));
                    }
                    catch
                    {
                        // this can throw ec WebSocket client is not connected
                    }
                }
            }
        }

        const int ReconnectPeriodMs = 30000;
        const int MaxReconnectAttempts = 10;
        /// <summary>
        /// Counts failed tries of the current reconnect loop. It is reset on open and when a block
        /// starts.
        /// </summary>
        int reconnectAttempts;
        const string LogPrefix = "[NotificationService]";

        /// <summary>
        /// Clears the retry count and any block, resubscribes every stored channel on the new
        /// socket and starts the heartbeat. The timer is created only once.
        /// </summary>
        private void OnOpen(object sender, EventArgs e)
        {
            int attempts;
            lock (syncObject)
            {
                attempts         = reconnectAttempts;
                reconnectAttempts = 0;
                blockedTill       = DateTime.MinValue;
            }
            errorHandlingService.Logger.Debug($"{LogPrefix} Connected (after {attempts} attempt(s))");
            subscribed.ForEach(s => ws.Send(client.GetSubscribeMessage(s)));
            if (heartBeatTimer == null)
            {
                heartBeatTimer = new System.Timers.Timer(HeartbeatInterval);
                heartBeatTimer.Elapsed += HeartBeatTimer_Elapsed;
            }
            heartBeatTimer.Start();
        }

        /// <summary>
        /// Stops the heartbeat and clears the socket, then starts the reconnect loop unless one is
        /// already running.
        /// </summary>
        private void OnClose(object sender, CloseEventArgs e)
        {
            errorHandlingService.Logger.Debug($"{LogPrefix} Closed (clean={e.WasClean}); reconnecting");
            heartBeatTimer?.Stop();
            lock (syncObject)
                ws = null;

            if (Interlocked.CompareExchange(ref connectionTasks, 1, 0) != 0)
                return;

            Task.Factory.StartNew(() =>
            {
                try
                {
                    while (true)
                    {
                        // Waits 30 seconds before each try, including the first, so a close is
                        // never retried immediately.
                        Thread.Sleep(ReconnectPeriodMs);

                        if (IsBlocked())
                            continue;

                        // Passes true so that an invalid session ends the loop through the catch
                        // below.
                        CheckConnection(true);

                        lock (syncObject)
                        {
                            if (ws != null)
                            {
                                errorHandlingService.Logger.Debug($"{LogPrefix} Reconnected after {reconnectAttempts} attempt(s)");
                                break;
                            }
                            // Example: the eleventh failed try raises the count to 11, which
                            // exceeds 10. Reconnection is then blocked for 30 minutes and counting
                            // restarts, and blocked iterations skip straight to the next sleep.
                            if (++reconnectAttempts > MaxReconnectAttempts)
                            {
                                blockedTill       = DateTime.UtcNow + BlockPeriod;
                                reconnectAttempts = 0;
                                errorHandlingService.Logger.Debug($"{LogPrefix} Max {MaxReconnectAttempts} attempts reached; cooldown until {blockedTill:o}");
                            }
                        }
                    }
                }
                catch (InvalidSessionException)
                {
                    return;
                }
                finally
                {
                    // Clears the single-loop flag however the loop ends, so the next close can
                    // start a new loop.
                    Interlocked.Decrement(ref connectionTasks);
                }
            });
        }

        /// <summary>
        /// A message that parses as a NotificationMessage raises NewNotificationEx with both the
        /// raw text and the parsed object; a null parse result raises nothing. Any other message
        /// goes to OnNewNotificationHandler as plain text. Handlers run while syncObject is held.
        /// </summary>
        void OnNotification(object sender, MessageEventArgs e)
        {
            lock (syncObject)
            {
                if (NotificationMessage.TryDeserialize(e.Data, out var nmstruct))
                {
                    if (nmstruct != null)
                        NewNotificationEx?.Invoke(this, new NewNotificationEventExArgs(e.Data, nmstruct));
                }
                else
                    OnNewNotificationHandler?.Invoke(this, new NewNotificationEventArgs { NotificationText = e.Data });
            }
        }

        /// <summary>
        /// Raises the plain-text event directly with the GUID as its text, without touching the
        /// socket.
        /// </summary>
        public void MockChangeNotificationInternal(string argProjectGuid)
        {
            OnNewNotificationHandler?.Invoke(this, new NewNotificationEventArgs { NotificationText = argProjectGuid });
        }
    }
}
