/*
 * Sets up a WCF HTTP binding and its client for the proxy that ClientUtils reports for a service
 * URL. SetupClientProxy adjusts the binding first. Only in manual proxy mode does it then copy the
 * proxy user and password into the client's credentials, which it finds by reflection. The
 * ProxyInfo it got is returned to the caller.
 */
using Melnotro.Sdk.DxpAppServer;
using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace Melnotro.Designer.Mechatronic.Core.Utils
{
    public static class ProxyUtils
    {

        public static ProxyInfo SetupClientProxy(ICommunicationObject client, HttpBindingBase binding, Uri serviceURL)
        {
            ProxyInfo proxyInfo = SetupBindingProxy(binding, serviceURL);
            // Proxy credentials are only needed when a manual proxy address is used; in other
            // modes the client is left untouched.
            if (proxyInfo.Mode == WebProxyMode.Manual)
            {
                ClientCredentials clientCredentials = GetClientCredentials(client);
                if (clientCredentials != null)
                {
                    ClientUtils.SetClientBaseCredentials(clientCredentials, proxyInfo.User, proxyInfo.Password);
                }
            }
            return proxyInfo;
        }

        private static ProxyInfo SetupBindingProxy(HttpBindingBase binding, Uri serviceURL)
        {
            ProxyInfo proxyInfo = ClientUtils.GetProxyInfo(serviceURL);
            if (proxyInfo.Mode == WebProxyMode.Manual)
            {
                binding.UseDefaultWebProxy = false;
                binding.ProxyAddress = proxyInfo.Address;
                // Binding types other than these two only get the proxy address, with their
                // security settings unchanged.
                switch (binding)
                {
                    case BasicHttpBinding b:
                        // A plain http URL with no security would not apply the transport
                        // credential settings, so the mode is raised to TransportCredentialOnly to
                        // allow Basic proxy authentication without TLS.
                        if (b.Security.Mode == BasicHttpSecurityMode.None && serviceURL?.Scheme == Uri.UriSchemeHttp)
                        {
                            b.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                        }
                        // The service itself gets no credentials; only the proxy is sent Basic
                        // credentials.
                        b.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                        b.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                        break;
                    case BasicHttpsBinding b:
                        b.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                        b.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                        break;
                }
            }
            else
            {
                // Any non-manual mode falls back to the system default proxy.
                binding.UseDefaultWebProxy = true;
            }
            return proxyInfo;
        }

        private static ClientCredentials GetClientCredentials(ICommunicationObject client)
        {
            // ICommunicationObject has no ClientCredentials member, so the property is looked up
            // on the runtime type. The result is null if the property is missing or of another
            // type.
            PropertyInfo prop = client.GetType().GetProperty("ClientCredentials", BindingFlags.Public | BindingFlags.Instance);
            return prop == null ? null : prop.GetValue(client) as ClientCredentials;
        }
    }
}
