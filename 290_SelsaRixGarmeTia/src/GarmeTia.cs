/*
 * Provides JSON helpers built on JavaScriptSerializer, a Pusher WebSocket client, and
 * SynchronizationContext extensions for running delegates on a context. The client's construction
 * only wires socket events. Handlers registered with ListenForEvent are kept by event name, and
 * OnMessage hands each incoming event's data string to the matching handler. Subscribe writes to
 * the socket, so Connect has to come before it.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using WebSocketSharp;
using ErrorEventArgs = WebSocketSharp.ErrorEventArgs;
using SelsaRix.InternalLogger;
using System.Threading;

namespace SelsaRix.GarmeTia
{
    public class JSONSerializaer
    {
        public static string Serialize(Object obj)
        {
            try
            {
                JavaScriptSerializer serializer =
                    new JavaScriptSerializer();

                // Lifts the serializer's default output length cap so large objects don't fail to
                // serialize.
                serializer.MaxJsonLength = Int32.MaxValue;
                // Only serialization registers this converter; Deserialize below uses a plain
                // serializer without it.
                serializer.RegisterConverters(new[] { new NonNullSerializedConverter() });

                string serializedObject = serializer.Serialize(obj);
                return serializedObject;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static T Deserialize<T>(string input)
        {
            try
            {
                JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
                javaScriptSerializer.MaxJsonLength = Int32.MaxValue;


                T deserializedObject = javaScriptSerializer.Deserialize<T>(input);
                return deserializedObject;
            }
            catch (Exception)
            {
                // Any parse failure becomes default(T), such as null for a class or 0 for int, so
                // callers can't tell bad input from a genuine default value.
                return default(T);
            }

        }
    }

    public class PusherClient : IDisposable
    {
        /// <summary>
        /// {0} is filled with the app key in the constructor.
        /// </summary>
        private const string pusherUrlTemplate =
            "wss://ws.pusherapp.com/app/{0}?protocol=7&client=websocket-sharp&encrypted=true";
        
        private WebSocket webSocket;
        private readonly Dictionary<string, Action<string>> eventHandlers = new Dictionary<string, Action<string>>();

        public PusherClient(string appKey, EventHandler<ErrorEventArgs> onError = null)
        {
            this.webSocket = new WebSocket(string.Format(pusherUrlTemplate, appKey), new string[] { });
            this.webSocket.OnMessage += this.OnMessage;
            this.webSocket.OnOpen += (sender, e) => Log.Info($"PusherClient. WebSocket connection opened.");
            this.webSocket.OnClose += (sender, e) => Log.Info($"PusherClient. WebSocket connection closed.");
            // A caller-supplied onError replaces the logging handler rather than adding to it.
            this.webSocket.OnError += onError ?? ((sender, e) => Log.Error(e.Exception, $"PusherClient. WebSocket error: {e.Message}"));
        }

        public void Connect()
        {
            this.webSocket.Connect();
        }

        public void Subscribe(string channelName)
        {
            var pusherMessage = new
            {
                @event = "pusher:subscribe",
                data = new
                {
                    channel = channelName
                }
            };
            // Sends {"event":"pusher:subscribe","data":{"channel":channelName}}; the @ prefix lets
            // the C# keyword event be used as a property name.
            this.webSocket.Send(JObject.FromObject(pusherMessage).ToString());
        }

        public void ListenForEvent(string eventName, Action<string> eventHandler)
        {
            // Assigning through the indexer replaces any earlier handler for the same name, so
            // each event has at most one handler.
            this.eventHandlers[eventName] = eventHandler;
        }

        public void Dispose()
        {
            if (this.webSocket != null)
            {
                // Clearing the field makes a second Dispose a no-op, but Connect, Subscribe and
                // OnMessage must not be used after it.
                this.webSocket.Close();
                this.webSocket = null;
            }
        }

        private void OnMessage(object sender, MessageEventArgs e)
        {
            var jsonMessage = JObject.Parse(e.Data);
            var eventName = jsonMessage["event"].ToString();
            // The data token is passed on as text, so handlers parse it themselves; a string token
            // yields its raw content, an object yields its JSON.
            var data = jsonMessage["data"].ToString();

            // Messages whose event has no registered handler are dropped silently.
            if (this.eventHandlers.ContainsKey(eventName))
            {
                this.eventHandlers[eventName].Invoke(data);
            }
        }
    }

    public static class SynchronizationContextExtensions
    {

        public static T Execute<T>(this SynchronizationContext context, Func<T> func)
        {
            var result = default(T);

            // Send blocks until the context has run the delegate, so the result captured in the
            // closure is set before it is returned.
            context.Send((state) =>
            {
                result = func();
            }, null);

            return result;
        }


        public static void ExecuteAsync(this SynchronizationContext context, Action func)
        {
            // Post queues the delegate and returns at once; the state argument is unused because
            // the closure carries everything.
            context.Post(state =>
            {
                func();
            }, null);
        }

        public static void ExecuteAsync<T>(this SynchronizationContext context, Action<T> func, T param)
        {
            context.Post(state =>
            {
                func(param);
            }, null);
        }

        public static void ExecuteAsync<T1, T2>(this SynchronizationContext context, Action<T1, T2> func, T1 param1, T2 param2)
        {
            context.Post(state =>
            {
                func(param1, param2);
            }, null);
        }
    }


}
