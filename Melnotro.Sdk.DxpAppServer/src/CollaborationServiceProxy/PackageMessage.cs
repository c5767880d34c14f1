namespace Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy
{
    /// <summary>
    /// One page of a project's messages as the collaboration service returns it.
    /// </summary>
    public class PackageMessage
    {
    }
}
