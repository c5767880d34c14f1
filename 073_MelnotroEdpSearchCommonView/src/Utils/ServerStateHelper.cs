namespace Melnotro.Edp.Search.Common.View.Utils
{
    /// <summary>
    /// The host's server connection: whether a server is connected, and whether it is a workspace.
    /// </summary>
    public static class ServerStateHelper
    {
        public static bool IsServerConnected() => DXP.Edms.GetDxpServerManager()?.GetEnterpriseVault() != null;

        public static bool IsConnectionToWorkspace() => EDP.RtEdmsUtils.IsConnectedToWorkspace();
    }
}
