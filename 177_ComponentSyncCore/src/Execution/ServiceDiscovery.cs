/*
 * Wraps the server's SOAP service-discovery endpoint. Discover fetches the list of service
 * endpoints once, and the Vault, Eis, Eds and PlmSync properties return the first entry of each
 * service kind from that cached list. Before Discover runs the list is empty, so every lookup
 * returns null. Login needs the SOAP client that Discover creates.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.ServiceDiscoveryProxy;
using System;
using System.Linq;
using System.ServiceModel;

namespace ComponentSync.Core.Execution
{
    public class ServiceDiscovery
    {
        private const string VaultServiceKind = "VAULT";
        private const string EisServiceKind = "EIS";
        private const string EdsServiceKind = "EDS";
        private const string PlmSyncServiceKind = "PLMSYNC";
        private const string ServiceDiscoverySuffix = "/servicediscovery/servicediscovery.asmx";

        private readonly string serverUrl;
        private ServiceDiscoverySoapClient serviceDiscoveryClient;
        /// <summary>
        /// Starts empty so the lookups return null rather than throwing before Discover.
        /// </summary>
        private EndPointInfo[] endPointInfos = new EndPointInfo[0];

        public ServiceDiscovery(string serverUrl)
        {
            this.serverUrl = serverUrl;
        }

        public void Discover()
        {
            var endpointAddress = new Uri(serverUrl + ServiceDiscoverySuffix);
            // Of the out values, only the binding is used.
            ClientUtils.GetClientBaseConfiguration(new Uri(serverUrl + ServiceDiscoverySuffix),
                                                   null, out BasicHttpBinding ccomBasic, out string ccomURI, out string ccomEndpointName);
            serviceDiscoveryClient = new ServiceDiscoverySoapClient(ccomBasic, new EndpointAddress(endpointAddress));
            endPointInfos = serviceDiscoveryClient.GetServicesEndPoints("");
        }

        /// <summary>
        /// ServiceKind must match exactly, with case, and only the first match is returned.
        /// </summary>
        public EndPointInfo Vault => endPointInfos.FirstOrDefault(e => e.ServiceKind == VaultServiceKind);

        public EndPointInfo Eis => endPointInfos.FirstOrDefault(e => e.ServiceKind == EisServiceKind);

        public EndPointInfo Eds => endPointInfos.FirstOrDefault(e => e.ServiceKind == EdsServiceKind);

        public EndPointInfo PlmSync
        {
            get
            {
                EndPointInfo result = endPointInfos.FirstOrDefault(e => e.ServiceKind == PlmSyncServiceKind);
                if (result != null)
                {
                    result.ServiceUrl = TrimStringRight(result.ServiceUrl, "/PlmSyncService.svc");
                }
                return result;
            }
        }        

        public DiscoveryLoginResult Login(string userName, string password, string productName)
        {
            return serviceDiscoveryClient.Login(userName, password, false, DiscoveryLoginOptions.None, productName);
        }

        /// <summary>
        /// Cuts at the last occurrence of subStr and drops everything after it too: "a/X/b" trimmed
        /// by "X" gives "a/". If subStr is absent, str comes back unchanged.
        /// </summary>
        private string TrimStringRight(string str, string subStr)
        {
            int index = str.LastIndexOf(subStr, StringComparison.Ordinal);
            if (index < 0)
            {
                return str;
            }
            return str.Substring(0, index);
        }
    }
}
