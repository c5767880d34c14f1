// Stands in for the native host program's design server manager (Rt_EDMS.IEDMS_DXPServerManager, which
// the host hands the plug-ins through DXP.Edms): the host stand-in reaches no design server, so it is
// not connected, and as a licence server it always refuses: its user is allowed no feature (each
// check is printed). Its workspace manager (Rt_EDMS.IEDMS_AFSManager, which the host's EDMS library
// hands out) has loaded no workspaces and refuses the user's workspace account licence (printed).
using System;
using System.Collections.Generic;
using System.IO;
using Rt_EDMS;

namespace Host
{
    public static class HostDxpServerManager
    {
        public static IEDMS_DXPServerManager Create(TextWriter output)
        {
            Func<Object[], Object> refuse = a =>
            {
                output.WriteLine($"Host: licence feature {a[0]} refused");
                return false;
            };
            var user = HostObject.Of<IEDMS_DXPServerUserInfo>(new Dictionary<String, Func<Object[], Object>>
            {
                ["FeatureAllowed"] = refuse,
                ["StrictFeatureAllowed"] = refuse,
                ["SuffixedFeatureAllowed"] = refuse,
            });
            return HostObject.Of<IEDMS_DXPServerManager>(new Dictionary<String, Func<Object[], Object>>
            {
                ["IsConnected"] = a => false,
                // Not connected: no enterprise vault.
                ["GetEnterpriseVault"] = a => null,
                ["GetUserInfo"] = a => user,
                // Pushed messages come over no channel here: a handler is kept and never called.
                ["RegisterTextMessageHandler"] = a => null,
                ["UnRegisterTextMessageHandler"] = a => null,
            });
        }

        public static IEDMS_AFSManager CreateAfsManager(TextWriter output)
        {
            return HostObject.Of<IEDMS_AFSManager>(new Dictionary<String, Func<Object[], Object>>
            {
                ["IsWorkspaceAccountLicenseAvailable"] = a =>
                {
                    output.WriteLine("Host: workspace account licence refused");
                    return false;
                },
                ["GetIsWorkspacesLoaded"] = a => false,
                ["GetWorkspaces"] = a => null,
            });
        }
    }
}
