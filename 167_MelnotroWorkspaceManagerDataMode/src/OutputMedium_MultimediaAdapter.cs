/*
 * Extends the base output medium adapter with two multimedia publishing queries, both forwarded to
 * the wrapped OutputMedium_Multimedia. The path query passes its three strings through
 * DXP.StringUtils.Unnull. It hands the outputer and medium on as interfaces, without converting
 * them to model classes as the base adapter does.
 */
using Melnotro.WorkspaceManager.Core;
using rt_workspace = RT_Workspace;
using ws_interfaces = WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal class OutputMedium_MultimediaAdapter(AbstractObject aAdaptedObject)
    : OutputMediumAdapter(aAdaptedObject),
      ws_interfaces.IOutputMedium_Multimedia
{
    private OutputMedium_Multimedia AdaptedObject
    {
        get { return GetAdaptedObject<OutputMedium_Multimedia>(); }
    }

    public string PublishMultimediaSettingsOutputPath(string argConfigurationName, string argFileNamePrefix, string argTimeStamp,
                                                      rt_workspace.IOutputer argOutputConfiguration, rt_workspace.IOutputMedium argOutputMedium)
    {
        return AdaptedObject.PublishMultimediaSettingsOutputPath(DXP.StringUtils.Unnull(argConfigurationName), DXP.StringUtils.Unnull(argFileNamePrefix),
                                                              DXP.StringUtils.Unnull(argTimeStamp), argOutputConfiguration, argOutputMedium);
    }

    public bool PublishMultimediaSettingsSeparateFileForEachOutput()
    {
        return AdaptedObject.PublishMultimediaSettingsSeparateFileForEachOutput();
    }
}
