/*
 * Exposes an output medium object through two interface sets by forwarding each call to the
 * wrapped OutputMedium, which is fetched again through GetAdaptedObject on every access. Interface
 * arguments coming in are turned back into model classes with ToClass. Model objects going out are
 * turned into interfaces with BasicUtils.ObjectSupports. Calls that take a list first rebuild a
 * ConnectiveList with one slot per input entry, and string inputs pass through
 * DXP.StringUtils.Unnull before reaching the model.
 */
using Melnotro.WorkspaceManager.Core;
using rt_interfacelistadapter = RT_InterfaceListAdapter;
using rt_workspace = RT_Workspace;
using ws_interfaces = WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal class OutputMediumAdapter(AbstractObject aAdaptedObject)
    : ConnectiveAdapter(aAdaptedObject),
      rt_workspace.IOutputMedium,
      ws_interfaces.IWSM_OutputMedium
{
    /// <summary>
    /// Typed view of the wrapped object. The subclass adapters below declare their own private
    /// property of a narrower type, while the methods here keep using this OutputMedium-typed one.
    /// </summary>
    private OutputMedium AdaptedObject
    {
        get { return GetAdaptedObject<OutputMedium>(); }
    }

    public void BeginRunCategories()
    {
        AdaptedObject.BeginRunCategories();
    }

    public bool CanBeReleaseManaged()
    {
        return AdaptedObject.CanBeReleaseManaged();
    }

    public void EndRunCategories()
    {
        AdaptedObject.EndRunCategories();
    }

    public rt_workspace.IOutputer FindConfiguration()
    {
        // The direct cast throws InvalidCastException if the medium's group is not an OutputGroup,
        // rather than yielding null.
        var group = (OutputGroup)AdaptedObject.OutputGroup;

        // Views are checked in index order, and the first one enabled for this medium's name ends
        // the search, whatever ObjectSupports yields for it. With no views, or none enabled, the
        // method returns null.
        for (var i = 0; i < group.ViewCount;i++)
        {
            var view = group.Views(i);

            if (!view.EnabledForOutputMedium(AdaptedObject.Name)) continue;

            BasicUtils.ObjectSupports(view, out rt_workspace.IOutputer result);
                
            return result;
        }

        return null;
    }

    public string GetOutputPathByOutputer(rt_workspace.IOutputer argOutputer)
    {
        return 
            AdaptedObject.OutputPath(argOutputer != null ? argOutputer.ToClass<Connective>() : null);
    }

    public string GetState_Name()
    {
        return AdaptedObject.Name;
    }

    public string GetState_OutputPath()
    {
        return AdaptedObject.OutputPath(null);
    }

    public string GetState_TypeString()
    {
        return AdaptedObject.TypeString();
    }

    public void PredictOutputFileNames(rt_basic.IInterfaceList argConfigurations, string argOutJobFileName, RT_CommonInterfaces.IStrings argFiles)
    {
        rt_interfacelistadapter.IInterfaceListAdapter configurations = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(argConfigurations);

        // Entries that are not IOutputer become null slots, so positions match the input. For
        // three entries where only the middle one is not an outputer, the list is [c0, null, c2].
        var configurationsProxy = new ConnectiveList();

        for (var i = 0; i < configurations.GetCount(); i++)
            configurationsProxy.Add(configurations.Get(i) as rt_workspace.IOutputer is { } configuration
                ? configuration.ToClass<OutputConfiguration>()
                : null);

        // File names collected by the model are appended to argFiles in order, and argFiles is not
        // cleared first.
        var files = new DXP.TStringList();
        AdaptedObject.PredictOutputFileNames(configurationsProxy, argOutJobFileName, files);

        for (var i = 0; i < files.Count; i++)
            argFiles.Add(files[i]);
    }

    public bool ReleaseManaged()
    {
        return AdaptedObject.ReleaseManaged();
    }

    public void SetState_OutputPath(string argOutputpath)
    {
        AdaptedObject.SetOutputPath(DXP.StringUtils.Unnull(argOutputpath));
    }

    public ws_interfaces.IWSM_OutputMedium Clone()
    {
        BasicUtils.ObjectOwnedSupports(AdaptedObject.Clone(), out ws_interfaces.IWSM_OutputMedium result);
        return result;
    }

    public bool Generate(rt_interfacelistadapter.IInterfaceListAdapter argConfigurations, string argParameters, string argOutJobFileName, ws_interfaces.IOutputProgressHandler argOnBeforeOutput, ws_interfaces.IOutputProgressHandler argOnAfterOutput)
    {
        var configurations = new ConnectiveList();

        // Same one-slot-per-entry conversion as PredictOutputFileNames, but the argument is
        // already a list adapter, so no factory wrapping is needed.
        for (var i = 0; i < argConfigurations.GetCount(); i++)
            configurations.Add(argConfigurations.Get(i) as rt_workspace.IOutputer is { } configuration
                ? configuration.ToClass<OutputConfiguration>()
                : null);

        return AdaptedObject.Generate(configurations, argParameters, argOutJobFileName, argOnBeforeOutput, argOnAfterOutput);
    }

    public ws_interfaces.IWSM_OutputJob OutputGroup()
    {
        BasicUtils.ObjectSupports(AdaptedObject.OutputGroup, out ws_interfaces.IWSM_OutputJob result);
        return result;
    }

    public string OutputPathForConfiguration(ws_interfaces.IWSM_Outputer argOutputConfiguration)
    {
        return 
            AdaptedObject.OutputPath(argOutputConfiguration != null ? argOutputConfiguration.ToClass<Connective>() : null);
    }

    public bool RunSettingsForm(string argOutJobFileName, string argParams, bool argReadOnly)
    {
        // argParams is a value parameter, so whatever RunSettingsForm writes back through ref
        // stays inside this method; the caller sees only the bool result.
        argParams = DXP.StringUtils.Unnull(argParams);

        return
            AdaptedObject.RunSettingsForm(
                              DXP.StringUtils.Unnull(argOutJobFileName),
                              ref argParams,
                              argReadOnly);
    }

    public void SetName(string argValue)
    {
        AdaptedObject.Name = DXP.StringUtils.Unnull(argValue);
    }

    public ws_interfaces.IWSM_OutputMediumSettings Settings()
    {
        BasicUtils.ObjectSupports(AdaptedObject.Settings, out ws_interfaces.IWSM_OutputMediumSettings result);
        return result;
    }
}
