using Melnotro.Sdk.DxpAppServer;
using LinqToObjects = System.Linq;
using System;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Melnotro.Designer.Mechatronic.Core.Utils
{
    /// <summary>
    /// Configures WCF HTTP bindings and clients for either an explicit proxy or the system default
    /// proxy.
    /// </summary>
    public static class ProxyUtils
    {
        /// <summary>
        /// Initializes new service client proxy with default proxy settings and optionally returns ProxyInfo for the specified serviceUrl. 
        /// This method supports both plain and custom protected proxies.
        /// </summary>
        /// <param name="client">Valid service client proxy object.</param>
        /// <param name="binding">Service client binding.</param>
        /// <param name="serviceURL">Service URL</param>
        /// <returns>Returns ProxyInfo object for the specified URL or null if not applicable.</returns>
        public static ProxyInfo SetupClientProxy (ICommunicationObject client, HttpBindingBase binding, Uri serviceURL)
        {
            var proxyInfo = SetupBindingProxy (binding, serviceURL);
            // Credentials are set only for an explicit proxy; the system default proxy is left to
            // supply its own.
            if ( proxyInfo.Mode == WebProxyMode.Proxy )
            {
                //If we use a custom proxy and its credentials, we need to set clientCredentials for it, but for the default system proxy we don't.
                var credentials = GetClientCredentials (client);
                // A client without a public ClientCredentials property yields null, and proxy
                // credentials are then skipped.
                if ( credentials != null )
                    ClientUtils.SetClientBaseCredentials (credentials, proxyInfo.User, proxyInfo.Password);
            }

            return proxyInfo;
        }

        private static ProxyInfo SetupBindingProxy (HttpBindingBase binding, Uri serviceURL)
        {
            var proxyInfo = ClientUtils.GetProxyInfo (serviceURL, null);
            //if there is a proxy in the path to the service, use custom proxy
            if ( proxyInfo.Mode == WebProxyMode.Proxy )
            {
                // The default proxy has to be off for ProxyAddress to take effect.
                binding.UseDefaultWebProxy = false;
                binding.ProxyAddress = proxyInfo.Address;

                //for custom proxies the binding security settings are different from default ones
                //https://stackoverflow.com/questions/7161432/what-is-the-correct-value-for-httpclientcredentialtype-when-using-a-proxy-serve
                if ( binding is BasicHttpBinding basicHttpBinding )
                {
                    // The proxy gets Basic credentials and the service gets none at transport
                    // level. Other HttpBindingBase types get only the proxy address, with their
                    // security unchanged.
                    if ( basicHttpBinding.Security.Mode == BasicHttpSecurityMode.None && serviceURL?.Scheme == Uri.UriSchemeHttp )
                        basicHttpBinding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                    basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                    basicHttpBinding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                }
                else if ( binding is BasicHttpsBinding basicHttpsBinding )
                {
                    basicHttpsBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                    basicHttpsBinding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                }
            }
            else
            {
                // Without an explicit proxy, the binding uses the system proxy.
                binding.UseDefaultWebProxy = true;
            }

            return proxyInfo;
        }

        private static ClientCredentials GetClientCredentials (ICommunicationObject client)
        {
            // Reflection lets any client type exposing this property be handled without knowing
            // its contract type.
            var propInfo = client.GetType().GetProperty ("ClientCredentials", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            return propInfo?.GetValue (client, null) as ClientCredentials;
        }
    }
}
