/*
 * Extends the base output medium adapter with the PDF publishing path and separate-file queries,
 * both forwarded to the wrapped OutputMedium_PublishToPDF. The path query passes its three strings
 * through DXP.StringUtils.Unnull. It hands the outputer and medium on as interfaces, unlike the
 * base adapter's ToClass conversions.
 */
using Melnotro.WorkspaceManager.Core;
using rt_workspace = RT_Workspace;
using ws_interfaces = WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal class OutputMedium_PublishToPDFAdapter(AbstractObject aAdaptedObject)
    : OutputMediumAdapter(aAdaptedObject),
      ws_interfaces.IOutputMedium_PublishToPDF
{
    private OutputMedium_PublishToPDF AdaptedObject
    {
        get { return GetAdaptedObject<OutputMedium_PublishToPDF>(); }
    }

    public string PublishSettingsOutputPath(string argConfigurationName, string argFileNamePrefix, string argTimeStamp,
                                            rt_workspace.IOutputer argOutputConfiguration, rt_workspace.IOutputMedium argOutputMedium)
    {
        return AdaptedObject.PublishSettingsOutputPath(DXP.StringUtils.Unnull(argConfigurationName), DXP.StringUtils.Unnull(argFileNamePrefix),
                                                       DXP.StringUtils.Unnull(argTimeStamp), argOutputConfiguration, argOutputMedium);
    }

    public bool PublishSettingsSeparateFileForEachOutput()
    {
        return AdaptedObject.PublishSettingsSeparateFileForEachOutput();
    }
}
