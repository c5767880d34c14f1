/*
 * Caches the enterprise vault's session handle and vault GUID, refreshing them at construction and
 * again on each server connection change. The getters return the cached values without contacting
 * the server.
 */
using System;
using EDP;
using Rt_EDMS;

namespace Melnotro.ProjectDialogs.X2
{
    class SessionProvider : Interfaces.ISessionProvider
    {
        private string sessionHandle;
        private string vaultGUID;

        public SessionProvider(Interfaces.IActiveConnectionProvider connectionProvider)
        {
            // Subscribes before the first read, so a connection change during or after
            // construction also refreshes the cache.
            connectionProvider.OnDxpServerConnectChanged += ServerConnectHandler;
            UpdateSessionInfo();
        }

        public string GetSession()
        {
            return sessionHandle;
        }

        public string GetAccountId()
        {
            return vaultGUID;
        }

        private void UpdateSessionInfo()
        {
            IEDMS_Vault enterpriseVault = DXPServerManager.GetEnterpriseVault();
            // With no vault, the previous values are kept; before any vault has been seen, both
            // are null.
            if (enterpriseVault != null)
            {
                sessionHandle = enterpriseVault.GetSessionHandle();
                vaultGUID = enterpriseVault.GetVaultGUID();
            }
        }

        private void ServerConnectHandler(object sender, EventArgs e)
        {
            UpdateSessionInfo();
        }

        /// <summary>
        /// Throws when no server manager exists, so both the constructor and the event handler can
        /// throw.
        /// </summary>
        private IEDMS_DXPServerManager DXPServerManager =>
            Utils.GetDXPServerManager() ?? throw new Exception("DXPServerManager is not available.");
    }
}
