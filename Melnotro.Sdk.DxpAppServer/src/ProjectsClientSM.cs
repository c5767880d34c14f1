namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// A projects client whose session is set on it (SessionID).
    /// </summary>
    public class ProjectsClientSM : ProjectsClient
    {
        public ProjectsClientSM(string serviceUrl)
            : base(serviceUrl)
        {
        }
    }
}
