/*
 * Covers the host's connection services: listing and looking up server and workspace connections,
 * logging in by connection kind, and opening the sign-in and sign-up flows.
 */
using System.Collections.Generic;

namespace ProjectHistory.Connection
{
    public interface IDxpHelper
    {
        IEnumerable<IWorkspaceConnectionInfo> GetAvailableConnections();
        bool TryGetServerConnectionInfo(string vaultGuid, out IWorkspaceConnectionInfo connectionInfo);
        void LoginWithUI();
        void LoginOnPremServer(string id, string name);
        void LoginToWorkspace(IWorkspaceConnectionInfo targetWs);
        void ShowSignInDialog();
        void ShowSignUpDialog();
    }
}
