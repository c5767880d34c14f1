/*
 * Exposes an output medium's settings object through IWSM_OutputMediumSettings by forwarding each
 * getter, setter and query to the wrapped OutputMediumSettings, which is fetched again on every
 * access. String setters pass their value through DXP.StringUtils.Unnull, while boolean and
 * selector setters assign directly. Model objects returned to callers, such as the owning medium
 * and the project, are turned into interfaces with BasicUtils.ObjectSupports, and interface
 * arguments are turned back into model classes with ToClass.
 */
using Melnotro.WorkspaceManager.Core;
using rt_workspace = RT_Workspace;
using wS_BasicDeclarations = WS_BasicDeclarations;
using ws_interfaces = WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal class OutputMediumSettingsAdapter(AbstractObject aAdaptedObject)
    : BaseAdapter(aAdaptedObject),
      ws_interfaces.IWSM_OutputMediumSettings
{
    private OutputMediumSettings AdaptedObject
    {
        get { return GetAdaptedObject<OutputMediumSettings>(); }
    }

    public bool CanBeReleaseManaged()
    {
        return AdaptedObject.CanBeReleaseManaged();
    }

    public string CurrentOutputMediumName()
    {
        return AdaptedObject.CurrentOutputMediumName;
    }

    public bool GetOpenOutput()
    {
        return AdaptedObject.OpenOutput;
    }

    public string GetOutputFileName()
    {
        return AdaptedObject.OutputFileName;
    }

    public string GetOutputFileNameMulti()
    {
        return AdaptedObject.OutputFileNameMulti;
    }

    public string GetOutputFileNameSpecialString()
    {
        return AdaptedObject.OutputFileNameSpecialString;
    }

    /// <summary>
    /// The output folder is described by two selector/value pairs, one for the medium and one for
    /// the outputer, and the outputer side also carries a prefix. Each of these fields has its own
    /// getter and setter below.
    /// </summary>
    public wS_BasicDeclarations.TOutputFolderSelector GetOutputFolder_MediaSelector()
    {
        return AdaptedObject.OutputFolder_MediaSelector;
    }

    public string GetOutputFolder_MediaValue()
    {
        return AdaptedObject.OutputFolder_MediaValue;
    }

    public string GetOutputFolder_OutputerPrefix()
    {
        return AdaptedObject.OutputFolder_OutputerPrefix;
    }

    public wS_BasicDeclarations.TOutputFolderSelector GetOutputFolder_OutputerSelector()
    {
        return AdaptedObject.OutputFolder_OutputerSelector;
    }

    public string GetOutputFolder_OutputerValue()
    {
        return AdaptedObject.OutputFolder_OutputerValue;
    }

    /// <summary>
    /// The three strings are forwarded as given, unlike the setters. The configuration becomes a
    /// Connective and the group an OutputGroup, and a null argument stays null.
    /// </summary>
    public string GetOutputPath(string argConfigurationName, string argFileNamePrefix, string argTimeStamp, ws_interfaces.IWSM_Outputer argOutputConfiguration,
                                ws_interfaces.IWSM_OutputJob argOutputGroup)
    {
        return AdaptedObject.GetOutputPath(argConfigurationName, argFileNamePrefix, argTimeStamp,
                                           argOutputConfiguration != null ? argOutputConfiguration.ToClass<Connective>() : null,
                                           argOutputGroup != null ? argOutputGroup.ToClass<OutputGroup>() : null);
    }

    public string GetState_OutputBasePath()
    {
        return AdaptedObject.OutputBasePath;
    }

    public bool GetState_ReleaseManaged()
    {
        return AdaptedObject.ReleaseManaged;
    }

    public bool GetUseOutputNameForMulti()
    {
        return AdaptedObject.UseOutputNameForMulti;
    }

    public void InitializeRelativeOutputPath(string argOutJobFileName)
    {
        AdaptedObject.InitializeRelativeOutputPath(argOutJobFileName);
    }

    public string MediumType()
    {
        return AdaptedObject.MediumType;
    }

    /// <summary>
    /// The owning medium is returned as the runtime IOutputMedium interface, not the IWSM one.
    /// </summary>
    public rt_workspace.IOutputMedium OwnerOutputMedium()
    {
        BasicUtils.ObjectSupports(AdaptedObject.OwnerOutputMedium, out rt_workspace.IOutputMedium result);
        return result;
    }

    public rt_workspace.IProject Project()
    {
        BasicUtils.ObjectSupports(AdaptedObject.Project, out rt_workspace.IProject result);
        return result;
    }

    public bool SeparateFileForEachOutput()
    {
        return AdaptedObject.SeparateFileForEachOutput();
    }

    public void SetOpenOutput(bool argValue)
    {
        AdaptedObject.OpenOutput = argValue;
    }

    /// <summary>
    /// OutputFileName, OutputFileNameMulti and UseOutputNameForMulti are separate fields, and
    /// setting one here does not touch the others.
    /// </summary>
    public void SetOutputFileName(string argValue)
    {
        AdaptedObject.OutputFileName = DXP.StringUtils.Unnull(argValue);
    }

    public void SetOutputFileNameMulti(string argValue)
    {
        AdaptedObject.OutputFileNameMulti = DXP.StringUtils.Unnull(argValue);
    }

    public void SetOutputFileNameSpecialString(string argValue)
    {
        AdaptedObject.OutputFileNameSpecialString = DXP.StringUtils.Unnull(argValue);
    }

    public void SetOutputFolder_MediaSelector(wS_BasicDeclarations.TOutputFolderSelector argValue)
    {
        AdaptedObject.OutputFolder_MediaSelector = argValue;
    }

    public void SetOutputFolder_MediaValue(string argValue)
    {
        AdaptedObject.OutputFolder_MediaValue = DXP.StringUtils.Unnull(argValue);
    }

    public void SetOutputFolder_OutputerPrefix(string argValue)
    {
        AdaptedObject.OutputFolder_OutputerPrefix = DXP.StringUtils.Unnull(argValue);
    }

    public void SetOutputFolder_OutputerSelector(wS_BasicDeclarations.TOutputFolderSelector argValue)
    {
        AdaptedObject.OutputFolder_OutputerSelector = argValue;
    }

    public void SetOutputFolder_OutputerValue(string argValue)
    {
        AdaptedObject.OutputFolder_OutputerValue = DXP.StringUtils.Unnull(argValue);
    }

    /// <summary>
    /// Writes the base path directly on the settings object.
    /// OutputMediumAdapter.SetState_OutputPath instead goes through the medium's SetOutputPath.
    /// </summary>
    public void SetState_OutputBasePath(string argValue)
    {
        AdaptedObject.OutputBasePath = DXP.StringUtils.Unnull(argValue);
    }

    /// <summary>
    /// Sets only the stored flag. ReleaseManaged and CanBeReleaseManaged on the medium adapter are
    /// separate calls.
    /// </summary>
    public void SetState_ReleaseManaged(bool argValue)
    {
        AdaptedObject.ReleaseManaged = argValue;
    }

    public void SetUseOutputNameForMulti(bool argValue)
    {
        AdaptedObject.UseOutputNameForMulti = argValue;
    }
}
