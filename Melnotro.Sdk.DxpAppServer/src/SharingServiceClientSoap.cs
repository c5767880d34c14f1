using Melnotro.Sdk.DxpAppServer.OutboundTrafficControl;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the global sharing service: the sharing subject that stands for an object.
    /// </summary>
    public class SharingServiceClientSoap
    {
        private readonly string serviceUrl;

        public SharingServiceClientSoap(string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
        }

        /// <summary>The subject of the object with <paramref name="originalId"/>; null when it has none.</summary>
        public SharingSubject GetSubjectByOriginalId(LocalSessionId localSessionId, string globalSessionId, string originalId, bool create) =>
            GlobalServiceFault.Invoke(() => SoapInvoker.Invoke<SharingSubject>(serviceUrl, "GetSubjectByOriginalId",
                ("localSessionId", localSessionId?.Value), ("sessionId", globalSessionId), ("originalId", originalId), ("create", create)));
    }

    public class SharingSubject
    {
        public string Id { get; set; }
    }
}
