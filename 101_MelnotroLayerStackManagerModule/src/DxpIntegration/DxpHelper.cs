using DXP;
using RT_Workspace;

namespace Melnotro.LayerStackManager.Module;

/// <summary>
/// The module's helpers over the host: its workspace and the commands of other servers.
/// </summary>
internal static class DxpHelper
{
    /// <summary>
    /// Null when there is no client or its workspace is not the workspace manager's.
    /// </summary>
    internal static IWorkspace GetWorkspace() => GlobalVars.Client?.GetDXPWorkspace() as IWorkspace;

    /// <summary>
    /// Runs `module:command` through the host's message router when the router reports it enabled;
    /// returns whether it ran.
    /// </summary>
    internal static bool SendCommandToModule(string module, string command, string parameters)
    {
        var longCommand = $"{module}:{command}";
        if (!DXP.Utils.MessageRouterGetCommandEnabled(longCommand, parameters, null))
        {
            return false;
        }

        DXP.Utils.MessageRouterSendCommandToModule(longCommand, ref parameters, null);
        return true;
    }
}
