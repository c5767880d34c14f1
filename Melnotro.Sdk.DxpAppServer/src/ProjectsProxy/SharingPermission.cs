namespace Melnotro.Sdk.DxpAppServer.ProjectsProxy
{
    /// <summary>
    /// What the signed-in user may do with a project's sharing.
    /// </summary>
    public class SharingPermission
    {
    }
}
