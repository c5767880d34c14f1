namespace Melnotro.Sdk.DxpAppServer.VcsServiceProxy
{
    /// <summary>
    /// A VCS repository of the workspace, as the VCS service describes it.
    /// </summary>
    public class VcsRepositoryInfo
    {
    }
}
