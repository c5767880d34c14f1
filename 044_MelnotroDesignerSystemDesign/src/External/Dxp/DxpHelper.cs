using DXP;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Designer.SystemDesign.External.Dxp
{
    /// <summary>
    /// The system designer's helpers over the host's client: its workspace, its servers and the
    /// commands of other servers.
    /// </summary>
    internal static class DxpHelper
    {
        /// <summary>
        /// Null without a client or when its workspace is not the workspace manager's.
        /// </summary>
        internal static IWorkspace Workspace => GlobalVars.Client?.GetDXPWorkspace() as IWorkspace;

        /// <summary>
        /// Null without a client or when no server of the name is running.
        /// </summary>
        internal static IServerModule GetServerModuleByName(string serverName) => GlobalVars.Client?.GetServerModuleByName(serverName);

        internal static void StartServer(string serverName)
        {
            GlobalVars.Client?.StartServer(serverName);
        }

        /// <summary>
        /// Runs `module:command` through the host's message router when the router reports it enabled;
        /// returns whether it ran.
        /// </summary>
        internal static bool SendCommandToModule(string module, string command, string parameters)
        {
            var longCommand = $"{module}:{command}";
            if (!Utils.MessageRouterGetCommandEnabled(longCommand, parameters, null))
            {
                return false;
            }

            Utils.MessageRouterSendCommandToModule(longCommand, ref parameters, null);
            return true;
        }
    }
}
