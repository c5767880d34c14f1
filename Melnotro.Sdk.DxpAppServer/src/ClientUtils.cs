using System;
using System.Net;
using System.ServiceModel;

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
    }
}
