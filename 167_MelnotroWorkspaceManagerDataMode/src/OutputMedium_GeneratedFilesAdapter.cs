/*
 * Adds the generated-files output path query to the base output medium adapter, forwarding it to
 * the wrapped OutputMedium_GeneratedFiles. The three strings are passed through
 * DXP.StringUtils.Unnull, while the outputer and medium arguments are handed on as interfaces
 * without ToClass conversion.
 */
using Melnotro.WorkspaceManager.Core;
using rt_workspace = RT_Workspace;
using ws_interfaces = WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal class OutputMedium_GeneratedFilesAdapter(AbstractObject aAdaptedObject)
    : OutputMediumAdapter(aAdaptedObject),
      ws_interfaces.IOutputMedium_GeneratedFiles
{
    private OutputMedium_GeneratedFiles AdaptedObject
    {
        get { return GetAdaptedObject<OutputMedium_GeneratedFiles>(); }
    }

    public string GeneratedFilesSettingsOutputPath(string argConfigurationName, string argFileNamePrefix, string argTimeStamp, rt_workspace.IOutputer argOutputConfiguration, rt_workspace.IOutputMedium argOutputMedium)
    {
        return AdaptedObject.GeneratedFilesSettingsOutputPath(DXP.StringUtils.Unnull(argConfigurationName), DXP.StringUtils.Unnull(argFileNamePrefix),
                                                              DXP.StringUtils.Unnull(argTimeStamp), argOutputConfiguration, argOutputMedium);
    }
}
