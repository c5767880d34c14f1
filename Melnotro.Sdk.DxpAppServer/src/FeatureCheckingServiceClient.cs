using System.Threading.Tasks;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the server's feature-checking service: reports that a session used a feature.
    /// </summary>
    public class FeatureCheckingServiceClient
    {
        private readonly string serviceUrl;

        public FeatureCheckingServiceClient(string serviceUrl, string apiVersion)
        {
            this.serviceUrl = serviceUrl;
            ApiVersion = apiVersion;
        }

        public string ApiVersion { get; }

        public Task CheckFeatureAsync(string sessionId, string feature) =>
            Task.Run(() => SoapInvoker.Invoke<object>(serviceUrl, "CheckFeature", ("sessionId", sessionId), ("feature", feature)));
    }
}
