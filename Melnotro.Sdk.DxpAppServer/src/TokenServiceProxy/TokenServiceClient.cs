using System;
using Melnotro.Sdk.DxpAppServer.OutboundTrafficControl;

namespace Melnotro.Sdk.DxpAppServer.TokenServiceProxy
{
    /// <summary>
    /// Client of the global token service: access tokens to a subject (a shared object) of a tenant.
    /// </summary>
    public class TokenServiceClient
    {
        private readonly string serviceUrl;

        public TokenServiceClient(string serviceUrl, OutboundTrafficControlConfiguration trafficControl)
        {
            this.serviceUrl = serviceUrl;
        }

        public CreationTokenResult GetTokenForSubject(LocalSessionId localSessionId, string globalSessionId, CreateTokenForSubject request) =>
            GlobalServiceFault.Invoke(() => SoapInvoker.Invoke<CreationTokenResult>(serviceUrl, "GetTokenForSubject",
                ("localSessionId", localSessionId?.Value), ("sessionId", globalSessionId), ("subjectId", request.SubjectId),
                ("tenantId", request.TenatId), ("accessRight", (int)request.AccessRight)));
    }

    public class CreateTokenForSubject
    {
        public string SubjectId { get; set; }
        public string TenatId { get; set; }
        public AccessRight AccessRight { get; set; }
    }

    public class CreationTokenResult
    {
        public string Token { get; set; }
        public DateTime Expiration { get; set; }
    }
}
