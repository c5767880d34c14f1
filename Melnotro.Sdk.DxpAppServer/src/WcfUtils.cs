using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Bindings for the WCF clients of the application server's services.
    /// </summary>
    public static class WcfUtils
    {
        /// <summary>
        /// The binding the service address asks for: net.tcp gets a TCP binding, http a plain and
        /// https a transport-secured basic HTTP binding; every one takes messages of any size.
        /// </summary>
        public static Binding CreateBindingByUrl(string serviceUrl)
        {
            var uri = new Uri(serviceUrl);
            if (uri.Scheme == Uri.UriSchemeNetTcp)
            {
                return new NetTcpBinding(SecurityMode.None)
                {
                    MaxReceivedMessageSize = int.MaxValue,
                    MaxBufferSize = int.MaxValue,
                    ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max
                };
            }

            BasicHttpSecurityMode mode;
            if (uri.Scheme == Uri.UriSchemeHttps)
                mode = BasicHttpSecurityMode.Transport;
            else if (uri.Scheme == Uri.UriSchemeHttp)
                mode = BasicHttpSecurityMode.None;
            else
                throw new ArgumentException($"No binding for the address '{serviceUrl}': its scheme must be http, https or net.tcp.", nameof(serviceUrl));

            return new BasicHttpBinding(mode)
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max
            };
        }
    }
}
