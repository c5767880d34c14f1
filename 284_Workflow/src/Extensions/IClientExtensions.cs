/*
 * Builds a user-agent style string of the form "name/version ManagedFlows/tasklistVersion" from
 * the DXP client's product name and version and the version of the plugin found under the ID
 * "Tasklist".
 */
using DXP;

namespace Workflow.Extensions;

public static class IClientExtensions
{
    public static string BuildUserAgentHeader(this IClient dxpClient)
    {
        var defaultUserAgentValue = "unknown";
        try
        {
            var name = dxpClient.GetProductName();
            var version = dxpClient.GetProductVersion();
            var tasklistServerView = dxpClient.GetPluginsRegistry().FindItemByHRID("Tasklist");
            var tasklistVersion = tasklistServerView.GetVersion();
            return $"{name}/{version} ManagedFlows/{tasklistVersion}";
        }
        catch
        {
        }

        // Any exception from the client calls, for instance calling GetVersion on a null lookup
        // result, is swallowed and the literal "unknown" is returned instead.
        return defaultUserAgentValue;
    }
}
