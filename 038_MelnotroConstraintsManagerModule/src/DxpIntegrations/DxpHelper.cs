using System.Collections.Generic;
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.ConstraintsManager.Module.DxpIntegrations
{
    /// <summary>
    /// Helpers over the host client (read from GlobalVars): its workspace, a module's documents,
    /// commands sent to other modules and the "Name=Value|Name=Value" parameters of a command.
    /// </summary>
    public static class DxpHelper
    {
        public static IWorkspace Workspace => GetWorkspace();

        /// <summary>Null when there is no client or its workspace is not an IWorkspace.</summary>
        public static IWorkspace GetWorkspace() => GlobalVars.Client?.GetDXPWorkspace() as IWorkspace;

        public static IEnumerable<IServerDocument> GetDocuments(ServerModule module)
        {
            for (int i = 0; i < module.DocumentCount; i++)
            {
                yield return module.GetDocuments(i);
            }
        }

        /// <summary>
        /// Finds the value of a parameter by name, ignoring case; false when the parameters are empty
        /// or hold no such name.
        /// </summary>
        public static bool GetParameterValue(string parameters, string name, out string value)
        {
            value = null;
            if (string.IsNullOrEmpty(parameters))
            {
                return false;
            }

            foreach (var pair in parameters.Split('|'))
            {
                var index = pair.IndexOf('=');
                if (index > 0 && string.Equals(pair.Substring(0, index).Trim(), name, System.StringComparison.OrdinalIgnoreCase))
                {
                    value = pair.Substring(index + 1);
                    return true;
                }
            }

            return false;
        }

        /// <summary>Sends "module:command" when the router reports it enabled; returns whether it was sent.</summary>
        public static bool SendCommandToModule(string module, string command, string parameters)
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
