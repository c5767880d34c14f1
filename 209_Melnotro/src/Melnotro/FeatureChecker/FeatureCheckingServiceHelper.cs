/*
 * Looks up the feature-checking service URL through the discovery service and wraps it in a
 * client. A missing manager or URL yields null, so callers must handle a null client.
 */
using Rt_EDMS;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.FeatureChecker;

public static class FeatureCheckingServiceHelper
{
    private const string ServiceType = "FeatureChecking";

    private const string ServiceApiVersion = "unversioned";

    public static string GetServiceUrl()
    {
        IEDMS_DiscoveryServiceManager discoveryServiceManager = DXP.Edms.GetDxpServerManager()?.GetDiscoveryService();
        if (discoveryServiceManager is null)
        {
            return null;
        }
        return discoveryServiceManager.GetServiceURL(ServiceType);
    }

    public static FeatureCheckingServiceClient GetServiceClient()
    {
        var url = GetServiceUrl();
        // An empty URL is treated the same as a missing one.
        if (!string.IsNullOrEmpty(url))
        {
            // The client is always created against the unversioned API.
            return new FeatureCheckingServiceClient(url, ServiceApiVersion);
        }
        return null;
    }
}
