using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Settings shared by the clients of the application server's services.
    /// </summary>
    public class ClientUtils
    {
        /// <summary>
        /// The binding and address for a SOAP service at <paramref name="serviceUri"/>: transport
        /// security for https, large messages allowed; the endpoint is named after the service
        /// file. <paramref name="proxy"/>, when given, is the web proxy to go through.
        /// </summary>
        public static void GetClientBaseConfiguration(Uri serviceUri, IWebProxy proxy, out BasicHttpBinding binding, out string uri, out string endpointName)
        {
            var secure = string.Equals(serviceUri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase);
            binding = new BasicHttpBinding(secure ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
            {
                MaxReceivedMessageSize = int.MaxValue,
                UseDefaultWebProxy = proxy == null
            };
            uri = serviceUri.AbsoluteUri;
            endpointName = System.IO.Path.GetFileNameWithoutExtension(serviceUri.AbsolutePath) + "Soap";
        }

        /// <summary>
        /// Routes the client's calls to <paramref name="serviceUri"/> as <see cref="GetProxyInfo"/>
        /// finds: straight to the service, or through the proxy's address, with the proxy's user
        /// (Basic) when it has one.
        /// </summary>
        public static void SetupClientProxy<TChannel>(ClientBase<TChannel> client, BasicHttpBinding binding, Uri serviceUri, IWebProxy proxyOverride)
            where TChannel : class
        {
            var proxyInfo = GetProxyInfo(serviceUri, proxyOverride);
            binding.UseDefaultWebProxy = false;
            binding.ProxyAddress = proxyInfo.Mode == WebProxyMode.NoProxy ? null : proxyInfo.Address;
            if (proxyInfo.Mode != WebProxyMode.NoProxy && !string.IsNullOrEmpty(proxyInfo.User))
            {
                if (binding.Security.Mode == BasicHttpSecurityMode.None && serviceUri.Scheme == Uri.UriSchemeHttp)
                    binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                SetClientBaseCredentials(client.ClientCredentials, proxyInfo.User, proxyInfo.Password);
            }
        }

        /// <summary>
        /// The user a client gives (to the proxy, for Basic authentication).
        /// </summary>
        public static void SetClientBaseCredentials(ClientCredentials credentials, string userName, string password)
        {
            credentials.UserName.UserName = userName;
            credentials.UserName.Password = password;
        }

        /// <summary>
        /// How a request to <paramref name="serviceUrl"/> (http, https, ws or wss) goes out: straight
        /// (<see cref="WebProxyMode.NoProxy"/>) to an address on this machine or one that the proxy
        /// (<paramref name="proxyOverride"/>, else the system's) bypasses; otherwise through the
        /// proxy's address, with the proxy's own credentials or, without an override, those stored
        /// for the proxy host.
        /// </summary>
        public static ProxyInfo GetProxyInfo(Uri serviceUrl, IWebProxy proxyOverride = null)
        {
            var info = new ProxyInfo { Mode = WebProxyMode.NoProxy };
            var url = ToHttpScheme(serviceUrl);
            if (url.IsLoopback)
                return info;

            var proxy = proxyOverride ?? WebRequest.GetSystemWebProxy();
            if (proxy == null || proxy.IsBypassed(url))
                return info;

            var address = proxy.GetProxy(url);
            if (address == null || address == url)
                return info;

            info.Mode = WebProxyMode.Proxy;
            info.Address = address;
            var credential = proxy.Credentials?.GetCredential(address, "Basic");
            if (credential != null && !string.IsNullOrEmpty(credential.UserName))
            {
                info.User = credential.UserName;
                info.Password = credential.Password;
            }
            else if (proxyOverride == null)
            {
                // Stored by host and port, else by host.
                foreach (var target in new[] { address.Authority, address.DnsSafeHost, address.Host })
                {
                    var stored = new CredentialManagement.Credential { Target = target };
                    if (stored.Exists() && stored.Load() && !string.IsNullOrEmpty(stored.Username))
                    {
                        info.User = stored.Username;
                        info.Password = stored.Password;
                        break;
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// True when requests to <paramref name="serviceUrl"/> go through a proxy that has a user;
        /// <paramref name="user"/> and <paramref name="password"/> are then its credentials (else empty).
        /// </summary>
        public static bool GetClientProxyConfiguration(Uri serviceUrl, IWebProxy proxyOverride, out string user, out string password)
        {
            var info = GetProxyInfo(serviceUrl, proxyOverride);
            user = info.User ?? string.Empty;
            password = info.Password ?? string.Empty;
            return info.Mode != WebProxyMode.NoProxy && user.Length > 0;
        }

        /// <summary>
        /// The proxy for a web request to <paramref name="serviceUrl"/> as <see cref="GetProxyInfo"/>
        /// finds; null when the request goes straight to it.
        /// </summary>
        public static IWebProxy GetClientWebProxy(Uri serviceUrl, IWebProxy proxyOverride = null)
        {
            var info = GetProxyInfo(serviceUrl, proxyOverride);
            if (info.Mode == WebProxyMode.NoProxy)
                return null;

            var proxy = new WebProxy(info.Address) { UseDefaultCredentials = string.IsNullOrEmpty(info.User) };
            if (!proxy.UseDefaultCredentials)
                proxy.Credentials = new NetworkCredential(info.User, info.Password);
            return proxy;
        }

        public static IWebProxy GetClientWebProxy(string serviceUrl, IWebProxy proxyOverride = null) =>
            GetClientWebProxy(new Uri(serviceUrl), proxyOverride);

        private static Uri ToHttpScheme(Uri url)
        {
            string scheme = url.Scheme.Equals("ws", StringComparison.OrdinalIgnoreCase) ? Uri.UriSchemeHttp
                : url.Scheme.Equals("wss", StringComparison.OrdinalIgnoreCase) ? Uri.UriSchemeHttps
                : null;
            return scheme == null ? url : new UriBuilder(url) { Scheme = scheme }.Uri;
        }

        /// <summary>
        /// What every client of the server's services does: it names itself (<paramref name="clientName"/>,
        /// after the host's service name) in the User-Agent of each request, and reads replies of any size (no cap on the objects
        /// one reply holds).
        /// </summary>
        public static void SetDefaultBehaviours(ServiceEndpoint endpoint, string clientName)
        {
            foreach (var old in endpoint.EndpointBehaviors.OfType<ClientNameBehavior>().ToList())
                endpoint.EndpointBehaviors.Remove(old);
            endpoint.EndpointBehaviors.Add(new ClientNameBehavior(clientName));

            foreach (var operation in endpoint.Contract.Operations)
            {
                var serializer = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (serializer != null)
                    serializer.MaxItemsInObjectGraph = int.MaxValue;
            }
        }

        /// <summary>
        /// Puts the host's service name and the client's name in the User-Agent header of every request.
        /// </summary>
        private sealed class ClientNameBehavior : IEndpointBehavior, IClientMessageInspector
        {
            private readonly string clientName;

            public ClientNameBehavior(string clientName)
            {
                this.clientName = clientName;
            }

            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) =>
                clientRuntime.MessageInspectors.Add(this);

            public object BeforeSendRequest(ref Message request, IClientChannel channel)
            {
                if (!request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out var value) ||
                    !(value is HttpRequestMessageProperty http))
                {
                    http = new HttpRequestMessageProperty();
                    request.Properties[HttpRequestMessageProperty.Name] = http;
                }

                http.Headers[HttpRequestHeader.UserAgent] = Common.ServiceCallerContext.Current.GetUserAgent(clientName);
                return null;
            }

            public void AfterReceiveReply(ref Message reply, object correlationState)
            {
            }

            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
            {
            }

            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
            {
            }

            public void Validate(ServiceEndpoint endpoint)
            {
            }
        }
    }

    /// <summary>
    /// How a request goes out: <see cref="Mode"/>, and for a proxy its address and user.
    /// </summary>
    public class ProxyInfo
    {
        public WebProxyMode Mode { get; set; }
        public Uri Address { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Straight to the service, or through a proxy (callers name the proxy case Proxy or Manual).
    /// </summary>
    public enum WebProxyMode
    {
        NoProxy = 0,
        Proxy = 1,
        Manual = Proxy
    }
}
