using System.Net.Http;
using Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the collaboration service (MCADCS, REST, JSON) in a session: the design domains
    /// it knows (in no file; written from the Melmedex collaboration panel's data source, 008).
    /// A call the service refuses throws a FaultException with its message.
    /// </summary>
    public class CollaborationServiceClient
    {
        private readonly string serviceUrl;
        private readonly string sessionId;

        public CollaborationServiceClient(string serviceUrl, string sessionId)
        {
            this.serviceUrl = serviceUrl.TrimEnd('/');
            this.sessionId = sessionId;
        }

        public Domain[] GetDomains() =>
            JsonRestCall.SendAsync<Domain[]>(HttpMethod.Get, serviceUrl + "/domains", sessionId, null).GetAwaiter().GetResult() ?? new Domain[0];
    }
}
