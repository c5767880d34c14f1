using System.Collections.Generic;
using System.Linq;
using Melnotro.Sdk.DxpAppServer.ServiceDiscoveryProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of a service discovery (servicediscovery.asmx, of a server or of the cloud): which
    /// services run where.
    /// </summary>
    public class DiscoveryServiceClient
    {
        private readonly string serviceUrl;

        public DiscoveryServiceClient(string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
        }

        /// <summary>
        /// The endpoints of the services of the given kind, or of every service for an empty kind.
        /// </summary>
        public List<EndPoint> GetServicesEndPoints(string serviceKind) =>
            ToEndPoints(SoapInvoker.Invoke<EndPointInfo[]>(serviceUrl, "GetServicesEndPoints", ("serviceKind", serviceKind)));

        /// <summary>
        /// The endpoints of the region that serves the tenant (workspace), of the given kind or of
        /// every kind.
        /// </summary>
        public List<EndPoint> GetRegionalServicesEndPointsByTenant(string tenantId, string serviceKind) =>
            ToEndPoints(SoapInvoker.Invoke<EndPointInfo[]>(serviceUrl, "GetRegionalServicesEndPointsByTenant",
                ("tenantId", tenantId), ("serviceKind", serviceKind)));

        private static List<EndPoint> ToEndPoints(EndPointInfo[] infos) =>
            (infos ?? new EndPointInfo[0]).Select(i => new EndPoint { ServiceKind = i.ServiceKind, ServiceUrl = i.ServiceUrl }).ToList();
    }

    /// <summary>
    /// One service: its kind (VAULT, IDS, PROJECTS ...) and address.
    /// </summary>
    public class EndPoint
    {
        public string ServiceKind { get; set; }
        public string ServiceUrl { get; set; }
    }
}
