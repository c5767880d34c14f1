/*
 * Returns the DXP server session id only when the enterprise vault is an AFS workspace, and an
 * empty string otherwise.
 */
using Rt_EDMS;

namespace Melnotro.FeatureChecker;

public static class WorkspaceHelper
{
    public static string GetWorkspaceSessionId()
    {
        IEDMS_DXPServerManager dxpServerManager = DXP.Edms.GetDxpServerManager();
        IEDMS_AFSManager afsManager = DXP.Edms.GetAfsManager();
        IEDMS_Vault vault = dxpServerManager?.GetEnterpriseVault();

        // A null manager or a null vault also lands in this branch.
        if (vault is null || afsManager?.IsWorkspace(vault) != true)
        {
            //Not a valid workspace.
            return string.Empty;
        }
        return dxpServerManager?.GetSessionID();
    }
}
