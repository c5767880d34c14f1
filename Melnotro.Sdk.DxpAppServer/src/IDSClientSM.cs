namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The identity service of a workspace (its server manager's session), as opposed to the
    /// global one that <see cref="IDSClient"/> reaches with the portal's session.
    /// </summary>
    public class IDSClientSM : IDSClient
    {
        public IDSClientSM(string serviceUrl) : base(serviceUrl)
        {
        }
    }
}
