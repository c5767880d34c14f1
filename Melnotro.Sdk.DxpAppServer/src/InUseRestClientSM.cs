namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The in-use service of a workspace, called in its server manager's session.
    /// </summary>
    public class InUseRestClientSM : InUseRestClient
    {
        public InUseRestClientSM(string sessionId, string serviceUrl, string apiVersion) : base(sessionId, serviceUrl, apiVersion)
        {
        }
    }
}
