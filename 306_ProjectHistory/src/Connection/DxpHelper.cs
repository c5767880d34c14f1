/*
 * Connects the plugin to the host's server and workspace services. Available connections come from
 * the AFS manager, with on-prem servers listed before cloud workspaces, and are wrapped as
 * WorkspaceConnectionInfo values that lookups and the view model use. Login and sign-in actions
 * are sent as named messages through the client's IProcessLauncher, while sign-up opens a portal
 * URL. A single shared instance is exposed through Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sdk.DxpAppServer;
using DXP;

using EDMS_AFSManager = Rt_EDMS.IEDMS_AFSManager;
using EDMS_Vault = Rt_EDMS.IEDMS_Vault;
using EDP_Utils = EDP.Utils;


using EDMS_UserWorkspaceInfo = Rt_EDMS.IEDMS_UserWorkspaceInfo;

namespace ProjectHistory.Connection
{
    public class DxpHelper : IDxpHelper
    {
        public static IDxpHelper Instance { get; } = new DxpHelper();

        /// <summary>
        /// Read again on each access. It throws when the client does not implement
        /// IProcessLauncher, so every SendMessage call below fails the same way.
        /// </summary>
        private IProcessLauncher ProcessLauncher => GlobalVars.Client as IProcessLauncher ?? throw new Exception("IProcessLauncher is not available");

        public bool TryGetServerConnectionInfo(string vaultGuid, out IWorkspaceConnectionInfo connectionInfo)
        {
            // The Id comparison ignores case and takes the first match, so an on-prem server is
            // found before a cloud workspace with the same id.
            connectionInfo = GetAvailableConnections().FirstOrDefault(ws => ws.Id.Equals(vaultGuid, StringComparison.OrdinalIgnoreCase));
            return connectionInfo != null;
        }

        public IEnumerable<IWorkspaceConnectionInfo> GetAvailableConnections()
        {
            List<IWorkspaceConnectionInfo> connections = new List<IWorkspaceConnectionInfo>();
            // AFS entries use the HRID as their name and have no hosting URL; cloud entries use
            // the subscription GUID as their id.
            var afsConnections = GetAfsServers()
                .Select(a => new WorkspaceConnectionInfo(a.GetHRID(), a.GetVaultGUID(), WorkspaceConnectionType.Afs, null));
            var cloudConnections = GetCloudWorkspaces()
                .Select(c => new WorkspaceConnectionInfo(c.GetName(), c.GetSpaceSubscriptionGuid(), WorkspaceConnectionType.Cloud, c.GetHostingUrl()));
            connections.AddRange(afsConnections);
            connections.AddRange(cloudConnections);

            return connections;
        }

        public void LoginWithUI()
        {
            string param = string.Empty;
            ProcessLauncher.SendMessage("EDMSInterface:LoginWithUI", ref param, null);
        }

        public void LoginOnPremServer(string id, string name)
        {
            string param = string.Empty;
            // Both values are packed into one parameter string under the VaultGUID and VaultHRID
            // keys before the message is sent.
            DXP.Utils.SetParamterValue(ref param, "VaultGUID", id);
            DXP.Utils.SetParamterValue(ref param, "VaultHRID", name);
            ProcessLauncher.SendMessage("EDMSInterface:LoginOnPremServer", ref param, null);
        }

        public void LoginToWorkspace(IWorkspaceConnectionInfo workspaceInfo)
        {
            Edms.LoginToWorkspace(workspaceInfo.Id);
        }

        private static IEnumerable<EDMS_Vault> GetAfsServers()
        {
            EDMS_AFSManager afsManager = EDP_Utils.GetAFSManager();
            // A missing AFS manager yields an empty sequence, not an exception.
            return GetEnumerable<EDMS_Vault>(afsManager?.GetOnPremServers(), true);
        }

        private static IEnumerable<EDMS_UserWorkspaceInfo> GetCloudWorkspaces()
        {
            EDMS_AFSManager afsManager = EDP_Utils.GetAFSManager();
            return GetEnumerable<EDMS_UserWorkspaceInfo>(afsManager?.GetWorkspaces(), true);
        }

        private static IEnumerable<T> GetEnumerable<T>(rt_basic.IInterfaceList list, bool emptyIfNull = false)
        {
            // As an iterator, this body does not run until enumeration starts, so the null check
            // and the throw below are also deferred.
            if (list == null && emptyIfNull)
            {
                yield break;
            }

            if (list == null)
                throw new NullReferenceException();

            var adapter = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(list);
            // The count is read from the adapter on each pass, and each item is cast to T, which
            // throws InvalidCastException on a mismatch.
            for (int i = 0; i < adapter.GetCount(); i++)
            {
                yield return (T)adapter.Get(i);
            }
        }

        public void ShowSignInDialog()
        {
            string param = string.Empty;
            ProcessLauncher.SendMessage("EDMSInterface:Signin", ref param, null);
        }

        public void ShowSignUpDialog()
        {
            string url = DXP.IClientHelper.GetDXPPortal(GlobalVars.Client).GetPRT_GlobalServiceUrl("A365SignUp");
            // The URL is opened only when the portal returns a non-empty one; otherwise nothing
            // happens.
            if (!string.IsNullOrEmpty(url))
            {
                Melnotro.Dxp.Classes.Utils.ProcessHelper.SafeStartProcess(url);
            }
        }
    }
}
