using System;
using Newtonsoft.Json;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The client side of the server's push notifications service: the WebSocket address of its
    /// channel (the service's address in the ws or wss scheme, with the session) and the JSON
    /// messages that subscribe to a channel and leave it.
    /// </summary>
    public class PushNotificationsClient
    {
        public PushNotificationsClient(string serviceUrl)
        {
            ServiceUrl = serviceUrl;
        }

        public string ServiceUrl { get; }

        public string SessionID { get; set; }

        /// <summary>
        /// http://host/push gives ws://host/push?SessionID=..., https gives wss.
        /// </summary>
        public string GetChannelUrl(string serviceUrl)
        {
            var builder = new UriBuilder(serviceUrl);
            builder.Scheme = builder.Scheme == Uri.UriSchemeHttps ? "wss" : "ws";
            var session = "SessionID=" + Uri.EscapeDataString(SessionID ?? string.Empty);
            builder.Query = string.IsNullOrEmpty(builder.Query) ? session : builder.Query.TrimStart('?') + "&" + session;
            return builder.Uri.ToString();
        }

        public string GetSubscribeMessage(string channelName)
        {
            return JsonConvert.SerializeObject(new { Operation = "Subscribe", ChannelName = channelName });
        }

        public string GetUnSubscribeMessage(string channelName)
        {
            return JsonConvert.SerializeObject(new { Operation = "UnSubscribe", ChannelName = channelName });
        }
    }
}
