/*
 * Keeps one WebSocket open to a push-notification channel for the current server session,
 * subscribes to named channels and raises events for incoming messages. InitClient and
 * CreateWebSocket build a PushNotificationsClient from the server connection data, and InitClient
 * rebuilds it when the session ID changes. CheckConnection opens a new socket when needed, using
 * an interlocked flag and the shared syncObject lock so that overlapping calls do not collide.
 * OnOpen re-sends the remembered subscriptions and starts a heartbeat timer that checks the
 * connection and pings. OnClose stops the timer and starts at most one background loop that
 * retries until a socket exists or the session is found invalid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Sdk.DxpAppServer;
using WebSocketSharp;
using Timer = System.Timers.Timer;

namespace Melnotro.Designer.Mechatronic.Services
{
  [Export(typeof(INotificationService))]
  public class NotificationService : INotificationService
  {
    /// <summary>
    /// Lock taken by most methods that read or replace client, ws, subscribed or
    /// connectionThrottleDelay.
    /// </summary>
    private object syncObject = new object();
    private const int HeartbeatInterval = 60000;
    private PushNotificationsClient client;
    private string pushServiceUrl;
    private WebSocket ws;
    /// <summary>
    /// Milliseconds the reconnect loop in OnClose sleeps before each attempt; OnClose raises it and
    /// OnNotification sets it back to 0.
    /// </summary>
    private int connectionThrottleDelay;
    /// <summary>
    /// 0/1 flag claimed with CompareExchange in CheckConnection, so a concurrent call returns at
    /// once instead of waiting for the lock.
    /// </summary>
    private int connectionInProgress;
    /// <summary>
    /// 0/1 flag that lets only one reconnect loop started by OnClose run at a time.
    /// </summary>
    private int connectionTasks;
    /// <summary>
    /// Channels the socket should be subscribed to; OnOpen sends them again after every reconnect,
    /// and InitClient empties the list when the session changes.
    /// </summary>
    private List<string> subscribed = new List<string>();
    private Timer heartBeatTimer;

    [Import]
    private IUiService uiService;

    [Import]
    private IServerConnectionService serverConnectionService;

    [Import]
    private IErrorHandlingService errorHandlingService;

    /// <summary>
    /// Thrown by CreateWebSocket only when the caller asks for it; it is the only way the reconnect
    /// loop in OnClose ends without a socket.
    /// </summary>
    internal class InvalidSessionException : Exception
    {
    }

    /// <summary>
    /// JSON request body built by GetBroadcastMessage; only the Broadcast operation is used in this
    /// class.
    /// </summary>
    [DataContract]
    internal class RequestParams
    {
      public const string Subscribe = "Subscribe";
      public const string UnSubscribe = "UnSubscribe";
      public const string Broadcast = "Broadcast";

      [DataMember]
      public string Operation { get; set; }

      [DataMember]
      public string ChannelName { get; set; }

      [DataMember]
      public string Data { get; set; }
    }

    public event EventHandler<NewNotificationEventArgs> OnNewNotificationHandler;

    public event EventHandler<NewNotificationEventExArgs> NewNotificationEx;

    /// <summary>
    /// Handlers are detached before the old socket is closed, so its OnClose cannot start a
    /// reconnect loop for the stale session.
    /// </summary>
    private void InitClient()
    {
      lock (syncObject)
      {
        uiService.ExceptionBarrier(() =>
        {
          ServerConnectionData data = (ServerConnectionData) null;
          try
          {
            data = this.serverConnectionService.CheckConnectionStatus(false, false);
            if (data != null)
            {
              if (this.client == null)
              {
                this.client = new PushNotificationsClient(data.PushServiceUrl)
                {
                  SessionID = data.VaultSessionID
                };
                this.pushServiceUrl = this.client.GetChannelUrl(data.PushServiceUrl);
              }
              else if (data.VaultSessionID != this.client.SessionID)
              {
                if (this.ws != null)
                {
                  this.ws.OnMessage -= new EventHandler<MessageEventArgs>(this.OnNotification);
                  this.ws.OnClose -= new EventHandler<CloseEventArgs>(this.OnClose);
                  this.ws.OnOpen -= new EventHandler(this.OnOpen);
                  this.ws.CloseAsync();
                }
                this.client = new PushNotificationsClient(data.PushServiceUrl)
                {
                  SessionID = data.VaultSessionID
                };
                this.pushServiceUrl = this.client.GetChannelUrl(data.PushServiceUrl);
                this.subscribed.Clear();
                this.ws = (WebSocket) null;
              }
            }
          }
          finally
          {
            // The finally block also runs when CheckConnectionStatus throws; with no data, both
            // client and socket are cleared, so CheckConnection will not reconnect.
            if (data == null)
            {
              this.client = (PushNotificationsClient) null;
              this.ws = (WebSocket) null;
            }
          }
        }, true);
      }
      // Runs after the lock is released and opens a socket if there is a client but no live
      // socket.
      this.CheckConnection();
    }

    /// <summary>
    /// Returns true only when the identity service echoes the same session ID. Returns false when
    /// the result is null or the error says a login is required. Returns null when there is no
    /// identity URL, when the error is of any other kind (this is logged), or when a different
    /// session ID comes back.
    /// </summary>
    public bool? IsSessionValid(ServerConnectionData connectionData)
    {
      if (connectionData == null || string.IsNullOrEmpty(connectionData.IdentityServiceUrl))
        return new bool?();
      using (IDSClient idsClient = new IDSClient(connectionData.IdentityServiceUrl))
      {
        try
        {
          IDSLoginResult idsLoginResult = idsClient.ValidateSession(connectionData.VaultSessionID, false);
          if (idsLoginResult == null)
            return new bool?(false);
          if (idsLoginResult.SessionId == connectionData.VaultSessionID)
            return new bool?(true);
        }
        catch (Exception ex)
        {
          // The message is lowered first, so the match ignores case.
          if (ex.Message.ToLower().Contains("access denied! user login required for this service"))
            return new bool?(false);
          this.errorHandlingService.Logger.Error("Cannot validate the session due to " + ex.Message);
          return new bool?();
        }
      }
      return new bool?();
    }

    /// <summary>
    /// Does nothing while a socket object exists. Any failure other than InvalidSessionException
    /// leaves ws null, so a later CheckConnection tries again.
    /// </summary>
    private void CreateWebSocket(bool throwOnInvalidsession = false)
    {
      try
      {
        if (this.ws != null)
          return;
        ServerConnectionData data = this.serverConnectionService.CheckConnectionStatus(false, false);
        bool? isSessionValid = this.IsSessionValid(data);
        // Throws only for a definite false; an unknown (null) result still goes on to connect.
        if (isSessionValid.GetValueOrDefault() == false && isSessionValid.HasValue && throwOnInvalidsession)
          throw new InvalidSessionException();
        // Refreshes the client when the session changed or no channel URL has been resolved, so
        // the socket uses the current session.
        if (data != null && (this.client == null || data.VaultSessionID != this.client.SessionID || this.pushServiceUrl == null))
        {
          this.client = new PushNotificationsClient(data.PushServiceUrl)
          {
            SessionID = data.VaultSessionID
          };
          this.pushServiceUrl = this.client.GetChannelUrl(data.PushServiceUrl);
        }
        this.ws = new WebSocket(this.pushServiceUrl);
        // For secure URLs, adds TLS 1.1 and 1.2 to whatever protocols are already enabled.
        if (this.ws.IsSecure)
          this.ws.SslConfiguration.EnabledSslProtocols = this.ws.SslConfiguration.EnabledSslProtocols | SslProtocols.Tls11 | SslProtocols.Tls12;
        string user;
        string pass;
        if (ClientUtils.GetClientProxyConfiguration(this.ws.Url, (IWebProxy) null, out user, out pass))
          this.ws.SetCredentials(user, pass, true);
        // The session travels as a cookie; each new socket gets a fresh random ClientID.
        this.ws.SetCookie(new WebSocketSharp.Net.Cookie("IDS_SessionId", this.client.SessionID));
        this.ws.SetCookie(new WebSocketSharp.Net.Cookie("ClientID", Guid.NewGuid().ToString()));
        this.ws.OnMessage += new EventHandler<MessageEventArgs>(this.OnNotification);
        this.ws.OnClose += new EventHandler<CloseEventArgs>(this.OnClose);
        this.ws.OnOpen += new EventHandler(this.OnOpen);
        this.ws.Connect();
      }
      catch (InvalidSessionException)
      {
        throw;
      }
      catch
      {
        this.ws = (WebSocket) null;
      }
    }

    /// <summary>
    /// Runs every 60 seconds after the first open: reconnects if needed, then pings whatever socket
    /// exists under the lock.
    /// </summary>
    private void HeartBeatTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      this.CheckConnection();
      lock (this.syncObject)
        this.ws?.Ping();
    }

    /// <summary>
    /// When another thread holds connectionInProgress, the call returns immediately, even with
    /// throwOnInvalidsession set. Without a client it drops the socket, and with a live socket it
    /// does nothing.
    /// </summary>
    private void CheckConnection(bool throwOnInvalidsession = false)
    {
      if (Interlocked.CompareExchange(ref this.connectionInProgress, 1, 0) != 0)
        return;
      lock (this.syncObject)
      {
        try
        {
          if (this.client == null)
          {
            this.ws = (WebSocket) null;
          }
          else
          {
            if (this.ws != null && this.ws.IsAlive)
              return;
            this.CreateWebSocket(throwOnInvalidsession);
          }
        }
        finally
        {
          // Runs on the early return and when CreateWebSocket throws, so the flag never stays at
          // 1.
          Interlocked.Decrement(ref this.connectionInProgress);
        }
      }
    }

    /// <summary>
    /// The send happens on a pool thread, so the caller never waits for the lock. If no socket
    /// exists by then, the message is dropped, and send errors are only logged.
    /// </summary>
    public void SendNotification(NotificationMessage message)
    {
      this.CheckConnection();
      Task.Run((Action) (() =>
      {
        lock (this.syncObject)
        {
          try
          {
            this.ws?.Send(this.GetBroadcastMessage(message.ChannelName, NotificationMessage.Serialize(message)));
          }
          catch (Exception ex)
          {
            this.errorHandlingService.Logger.Error(ex, "Failed to send nofifcation due to:" + ex.Message);
          }
        }
      }));
    }

    public void SendNotification(string argProjectGuid, string message)
    {
      this.CheckConnection();
      Task.Run((Action) (() =>
      {
        lock (this.syncObject)
        {
          try
          {
            this.ws?.Send(this.GetBroadcastMessage(argProjectGuid, message));
          }
          catch (Exception ex)
          {
            this.errorHandlingService.Logger.Error(ex, "Failed to send nofifcation due to:" + ex.Message);
          }
        }
      }));
    }

    /// <summary>
    /// Example: channel "A" and data "x" give
    /// {"ChannelName":"A","Data":"x","Operation":"Broadcast"}; data contract members are written in
    /// alphabetical order.
    /// </summary>
    public string GetBroadcastMessage(string channelName, string data)
    {
      DataContractJsonSerializer contractJsonSerializer = new DataContractJsonSerializer(typeof (RequestParams));
      using (MemoryStream memoryStream = new MemoryStream())
      {
        contractJsonSerializer.WriteObject(memoryStream, new RequestParams()
        {
          ChannelName = channelName,
          Data = data,
          Operation = "Broadcast"
        });
        // Rewinds after writing; without it the reader would start at the end and return an empty
        // string.
        memoryStream.Position = 0L;
        return new StreamReader(memoryStream).ReadToEnd();
      }
    }

    /// <summary>
    /// InitClient runs first so the client matches the current session. A channel is recorded only
    /// when a socket exists, and duplicates are ignored. It is recorded before the send, so OnOpen
    /// replays it even if this send fails silently.
    /// </summary>
    public void Subscribe(string argProjectGuid)
    {
      this.InitClient();
      lock (this.syncObject)
      {
        if (this.ws == null || this.subscribed.Contains(argProjectGuid))
          return;
        this.subscribed.Add(argProjectGuid);
        try
        {
          this.ws.Send(this.client.GetSubscribeMessage(argProjectGuid));
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Uses CheckConnection rather than InitClient, so a changed session is not picked up here. The
    /// channel is removed before the send, so a failed send is not retried.
    /// </summary>
    public void Unsubscribe(string argProjectGuid)
    {
      this.CheckConnection();
      lock (this.syncObject)
      {
        if (this.ws == null || !this.subscribed.Contains(argProjectGuid))
          return;
        this.subscribed.Remove(argProjectGuid);
        try
        {
          this.ws.Send(this.client.GetUnSubscribeMessage(argProjectGuid));
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// The timer is created once and reused across reconnects; it repeats because
    /// System.Timers.Timer auto-resets by default.
    /// </summary>
    private void OnOpen(object sender, EventArgs e)
    {
      this.subscribed.ForEach((Action<string>) (s => this.ws.Send(this.client.GetSubscribeMessage(s))));
      if (this.heartBeatTimer == null)
      {
        this.heartBeatTimer = new Timer(60000.0);
        this.heartBeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.HeartBeatTimer_Elapsed);
      }
      this.heartBeatTimer.Start();
    }

    private void OnClose(object sender, CloseEventArgs e)
    {
      this.heartBeatTimer?.Stop();
      lock (this.syncObject)
      {
        // From 0, the first close raises the delay to 1000 ms. Since 1000 is not below 20, later
        // closes leave it there until OnNotification sets it back to 0.
        if (this.connectionThrottleDelay < 20)
          this.connectionThrottleDelay += 1000;
        this.ws = (WebSocket) null;
      }
      // Claims the loop flag; if a loop is already running, this close only clears the socket.
      if (Interlocked.CompareExchange(ref this.connectionTasks, 1, 0) != 0)
        return;
      // Each pass sleeps for the throttle delay, checks the connection (throwing on an invalid
      // session) and stops once a socket exists; otherwise it waits another second. If
      // CheckConnection skipped because another check was running, the loop simply tries again.
      Task.Factory.StartNew((Action) (() =>
      {
        try
        {
          while (true)
          {
            Thread.Sleep(this.connectionThrottleDelay);
            this.CheckConnection(true);
            lock (this.syncObject)
            {
              if (this.ws != null)
                break;
            }
            Thread.Sleep(1000);
          }
        }
        catch (InvalidSessionException)
        {
        }
        finally
        {
          Interlocked.Decrement(ref this.connectionTasks);
        }
      }));
    }

    /// <summary>
    /// A successfully parsed notification resets the throttle delay and raises NewNotificationEx
    /// with both the raw text and the parsed object; a successful parse that yields null is
    /// dropped. Text that does not parse goes to OnNewNotificationHandler as plain text.
    /// </summary>
    private void OnNotification(object sender, MessageEventArgs e)
    {
      lock (this.syncObject)
      {
        NotificationMessage notification;
        if (NotificationMessage.TryDeserialize(e.Data, out notification))
        {
          if (notification == null)
            return;
          this.connectionThrottleDelay = 0;
          this.NewNotificationEx?.Invoke(this, new NewNotificationEventExArgs(e.Data, notification));
        }
        else
          this.OnNewNotificationHandler?.Invoke(this, new NewNotificationEventArgs()
          {
            NotificationText = e.Data
          });
      }
    }
  }
}
