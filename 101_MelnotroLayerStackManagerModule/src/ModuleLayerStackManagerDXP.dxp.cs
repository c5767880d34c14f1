/*
 * Hosts the layer stack manager as a host server module: it registers .pcbstackup files as
 * dependents of board and library documents, maps host command names to handler pairs, creates and
 * destroys stackup documents by kind, reacts to document notifications, and exposes layer stack
 * documents and providers through COM. Almost every command handler resolves a per-document
 * command proxy or undo/redo manager from the active editor view's UI container and forwards a
 * fixed command name to it. State handlers report enabled, checked, visible and caption back to
 * the host through ref parameters and StringBuilders. The module component, provider manager and
 * server manager are created lazily and cached for the module's lifetime.
 */
using System.Text;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using Rt_DbModel.Interfaces.Abstract;
using DXP.Properties;
using EDP;
using Rt_Helpers;
using Rt_Helpers.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.LayerStackManager.Module.DxpIntegration;
using Melnotro.LayerStackManager.Module.Sdk;
using Rt_LayerStackManager.Interfaces;
using Melnotro.LayerStackManager.Module.DxpSettings.Odb;
using Melnotro.LayerStackManager.Module.DxpSettings.OptionsPage;
using PCBInterfaces;
using Melnotro.LayerStackManager.Module.PcbIntegration.Providers;
using Melnotro.LayerStackManager.Module.Component;
using Melnotro.Infrastructure.Messaging;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.LayerStackManager.Implementation;
using Melnotro.Infrastructure.Settings;

namespace Melnotro.LayerStackManager.Module;

/// <summary>
/// With ClassInterfaceType.None no class interface is generated, so COM clients reach this object
/// only through the interfaces it implements, such as ILayerStackManager.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class LayerStackManagerDxpModule : DXP.ServerModule, Rt_LayerStackManager.Interfaces.ILayerStackManager, ILayerStackManagerDxpModule
{
    /// <summary>
    /// Passed to the base constructor as the module's server name.
    /// </summary>
    public const string ServerName = "LayerStackManager";

    /// <summary>
    /// Kept lowercase because ParseArguments lowercases every key, so the lookup in
    /// OpenPcbLayerStackCommand matches "TabIndex", "TABINDEX" and so on.
    /// </summary>
    private const string TabIndexKey = "tabindex";

    /// <summary>
    /// Yields null when no server manager can be obtained, because of the null-conditional call.
    /// </summary>
    internal Rt_EDMS.IEDMS_Vault DefaultVault => this.DxpServerManager?.GetEnterpriseVault();

    /// <summary>
    /// Key under which RegisterOptionsPages registers the settings page creator.
    /// </summary>
    private const string LayerStackManagerSettingsOptionsPageName = "LayerStackManagerSettingsOptionsPage";

    private LayerStackManagerModuleComponent lsmModuleComponent;

    private PcbLayerStackProviderManager providerManager;

    private Rt_EDMS.IEDMS_DXPServerManager dxpServerManager;

    /// <summary>
    /// Built on first access and passed this module. ReceiveNotification, the COM document
    /// factories and the settings data manager all share this one instance and its
    /// ComponentContainer.
    /// </summary>
    internal LayerStackManagerModuleComponent LsmModuleComponent =>
        lsmModuleComponent ??= new LayerStackManagerModuleComponent(this);

    /// <summary>
    /// The ??= caches only a non-null result; if GetDXPServerManager returns null, the next access
    /// calls it again.
    /// </summary>
    protected Rt_EDMS.IEDMS_DXPServerManager DxpServerManager =>
        dxpServerManager ??= EDP.Utils.GetDXPServerManager();

    /// <summary>
    /// One provider manager for the whole module, shared by every LsmPcbDocument created in
    /// NewDocumentInstance and by the COM provider methods, so a board gets the same provider from
    /// both paths.
    /// </summary>
    internal PcbLayerStackProviderManager ProviderManager =>
        providerManager ??= new PcbLayerStackProviderManager();

    /// <summary>
    /// Registers .pcbstackup as a dependent extension for four document kinds, so workspace
    /// handling of those documents also takes in their stackup files. A null workspace skips
    /// registration without failing construction.
    /// </summary>
    public LayerStackManagerDxpModule(IClient client) : base(ServerName)
    {
        Client = client;
        var dxpWorkspace = DxpHelper.GetWorkspace();
        dxpWorkspace?.DM_RegisterDependentDocuments("PCB", ".pcbstackup");
        dxpWorkspace?.DM_RegisterDependentDocuments("Pcb3DR", ".pcbstackup");
        dxpWorkspace?.DM_RegisterDependentDocuments("PCBLIB", ".pcbstackup");
        dxpWorkspace?.DM_RegisterDependentDocuments("PCB3DLIB", ".pcbstackup");
    }

    public IClient Client { get; }

    /// <summary>
    /// Each host-visible command name is bound to an execute handler and a state handler. The host
    /// calls the state handler to decide how the menu or toolbar item appears, and the execute
    /// handler when it is invoked. The host names here do not always match the proxy command names
    /// the handlers forward to.
    /// </summary>
    protected override void InitializeCommands()
    {

        var batchLauncher = (DXP.CommandLauncher)CommandLauncher;
        batchLauncher.RegisterCommand("CreateNewDocument", this.CreateNewDocumentCommand, this.CreateNewDocumentCommandState);
        batchLauncher.RegisterCommand("OpenPcbLayerStack", this.OpenPcbLayerStackCommand, this.OpenPcbLayerStackCommandState);

        batchLauncher.RegisterCommand("Undo", this.UndoCommand, this.UndoCommandState);
        batchLauncher.RegisterCommand("Redo", this.RedoCommand, this.RedoCommandState);

        batchLauncher.RegisterCommand("Export", this.ExportCommand, this.ExportCommandState);

        batchLauncher.RegisterCommand("EditTableSettings", this.EditTableSettingsCommand, this.EditTableSettingsCommandState);
        batchLauncher.RegisterCommand("ShowVisualizer", this.ShowVisualizerCommand, this.ShowVisualizerCommandState);
        batchLauncher.RegisterCommand("ShowMaterialLibrary", this.ShowMaterialLibraryCommand, this.ShowMaterialLibraryCommandState);

        batchLauncher.RegisterCommand("LayerUp", this.LayerUpCommand, this.LayerUpCommandState);
        batchLauncher.RegisterCommand("LayerDown", this.LayerDownCommand, this.LayerDownCommandState);
        batchLauncher.RegisterCommand("LayerAdd", this.LayerAddCommand, this.LayerAddCommandState);
        batchLauncher.RegisterCommand("LayerDelete", this.LayerDeleteCommand, this.LayerDeleteCommandState);

        batchLauncher.RegisterCommand("Save", this.SaveCommand, this.SaveCommandState);
        batchLauncher.RegisterCommand("SaveCopyToFile", this.SaveCopyToFileCommand, this.SaveCopyToFileCommandState);
        batchLauncher.RegisterCommand("SaveCopyToVault", this.SaveCopyToVaultCommand, this.SaveCopyToVaultCommandState);

        batchLauncher.RegisterCommand("LoadTemplateFromFile", this.LoadTemplateFromFileCommand, this.LoadTemplateFromFileCommandState);
        batchLauncher.RegisterCommand("LoadTemplateFromVault", this.LoadTemplateFromVaultCommand, this.LoadTemplateFromVaultCommandState);

        batchLauncher.RegisterCommand("OpenPreset", this.OpenPresetCommand, this.OpenPresetCommandState);

        batchLauncher.RegisterCommand("EnableFeature", this.EnableFeatureCommand, this.EnableFeatureCommandState);

        batchLauncher.RegisterCommand("SwitchMeasurement", this.SwitchMeasurementCommand, this.SwitchMeasurementCommandState);
        batchLauncher.RegisterCommand("ToggleMeasurement", this.ToggleMeasurementCommand, this.ToggleMeasurementCommandState);

        batchLauncher.RegisterCommand("LinkDocumentToReleaseVault", this.LinkDocumentToReleaseVaultCommand, this.LinkDocumentToReleaseVaultCommandState);
        batchLauncher.RegisterCommand("CreateViaTypesFromUsedVias", this.CreateViaTypesFromUsedViasCommand, this.CreateViaTypesFromUsedViasCommandState);
    }

    /// <summary>
    /// Picks the icon from connection state: no enterprise vault gives the disconnected image; with
    /// a vault, a workspace connection gives the cloud image, otherwise the server image. The
    /// caller's StringBuilder is cleared and refilled because the host reads the image name back
    /// from it.
    /// </summary>
    private void SetActionImageFile(StringBuilder imagefile,
        string connectedCloudImageName, string connectedServerImageName, string disconnectedImageName)
    {
        var vault = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault();
        string newImageFilename = vault is null ? disconnectedImageName :
            (DXP.Edms.IsConnectedToWorkspace() ? connectedCloudImageName : connectedServerImageName);
        imagefile.Clear();
        imagefile.Append(newImageFilename);
    }

    /// <summary>
    /// Only visibility is set here, and it is true only when the proxy reports it can run
    /// CreateViaTypesFromViasCommand; with no proxy (non-LSM view) the item is hidden.
    /// </summary>
    private void CreateViaTypesFromUsedViasCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        visible = cmdMgr?.CanExecuteCommand("CreateViaTypesFromViasCommand") == true;
    }

    private void CreateViaTypesFromUsedViasCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("CreateViaTypesFromViasCommand");
    }

    /// <summary>
    /// Cycles to the next measurement unit after the one currently active. The proxy state is a
    /// dictionary whose "names" list gives the unit captions and whose "activated" list holds one
    /// predicate per unit telling whether it is active. The casts throw if the proxy returns other
    /// types.
    /// </summary>
    private void ToggleMeasurementCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        if (cmdMgr?.GetCommandState("ChangeMeasurementUnits") is Dictionary<string, object> state)
        {
            int measCount = ((List<string>)state["names"]).Count;
            List<Func<bool>> checkedList = (List<Func<bool>>)state["activated"];

            // Defaults to index 0 when no predicate returns true, so the toggle then moves to unit
            // 1.
            int currMeas = 0;
            for (int meas = 0; meas < measCount; meas++)
            {
                if (checkedList[meas].Invoke())
                {
                    // checked
                    currMeas = meas;
                    break;
                }
            }

            // Wraps past the last unit. With three units and the last active, currMeas is 2,
            // nextMeas becomes 3, which exceeds 2 and resets to 0. With unit 1 active, the result
            // is 2.
            int nextMeas = currMeas + 1;
            if (nextMeas > measCount - 1)
            {
                nextMeas = 0;
            }

            cmdMgr.ExecuteCommand("ChangeMeasurementUnits", nextMeas);
        }
    }

    private void ToggleMeasurementCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        enabled = true;
    }

    /// <summary>
    /// Empty, so the item keeps whatever enabled, checked and visible values the host passed in.
    /// </summary>
    private void LinkDocumentToReleaseVaultCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
    }

    /// <summary>
    /// Acts only when the owning document is a free binary document. Each of VaultGUID, ItemGUID
    /// and RevisionGUID is read from the "|"-separated parameters; a missing one comes back null
    /// and is passed to its setter as null.
    /// </summary>
    private void LinkDocumentToReleaseVaultCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        if (argcontext.GetOwnerDocument() is Rt_EDesignData.IFreeBinaryDocument iFreeBinaryDocument)
        {
            var parameters = argparameters.ToString();

            var vaultGuid = GetParameterValue("VaultGUID", parameters);

            var itemGUID = GetParameterValue("ItemGUID", parameters);

            var revisionGUID = GetParameterValue("RevisionGUID", parameters);

            iFreeBinaryDocument.SetVaultGUID(vaultGuid);
            iFreeBinaryDocument.SetItemGUID(itemGUID);
            iFreeBinaryDocument.SetRevisionGUID(revisionGUID);
        }
    }

    /// <summary>
    /// int.Parse throws when the Index parameter is missing (null) or not a number. The parsed
    /// index is passed straight to ChangeMeasurementUnits.
    /// </summary>
    private void SwitchMeasurementCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var index = int.Parse(GetParameterValue("Index", argparameters.ToString()));
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("ChangeMeasurementUnits", index);
    }

    /// <summary>
    /// One host item per Index parameter. An unparsable index, an index at or past the end of
    /// "names", or no proxy state hides the item. Otherwise it is checked when that unit's
    /// predicate is true, enabled per the proxy, and captioned with the unit name.
    /// </summary>
    private void SwitchMeasurementCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);

        if (cmdMgr?.GetCommandState("ChangeMeasurementUnits") is Dictionary<string, object> state)
        {
            if (!int.TryParse(GetParameterValue("Index", argparameters.ToString()), out int currIndex)) { visible = false; return; }
            var names = (List<string>)state["names"];
            if (currIndex >= names.Count) { visible = false; return; }
            var checkedList = (List<Func<bool>>)state["activated"];
            @checked = currIndex < names.Count && checkedList[currIndex].Invoke();
            enabled = cmdMgr.CanExecuteCommand("ChangeMeasurementUnits", currIndex);
            caption.Clear();
            caption.Append(names[currIndex]);
        }
        else
        {
            visible = false;
        }
    }

    /// <summary>
    /// Same indexed pattern as the measurement items, but the proxy's CanExecuteCommand sets
    /// visibility rather than enablement, so features that cannot run are hidden instead of greyed
    /// out.
    /// </summary>
    private void EnableFeatureCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);

        if (cmdMgr?.GetCommandState("EnableFeature") is Dictionary<string, object> state)
        {
            if (!int.TryParse(GetParameterValue("Index", argparameters.ToString()), out int index)) { visible = false; return; }
            var names = (List<string>)state["names"];
            if (index >= names.Count) { visible = false; return; }
            var checkedList = (List<Func<bool>>)state["activated"];
            @checked = index < names.Count && checkedList[index].Invoke();
            visible = cmdMgr.CanExecuteCommand("EnableFeature", index);
            caption.Clear();
            caption.Append(names[index]);
        }
        else
        {
            visible = false;
        }
    }

    private void EnableFeatureCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var index = int.Parse(GetParameterValue("Index", argparameters.ToString()));
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("EnableFeature", index);
    }

    /// <summary>
    /// Indexed menu pattern: the Index parameter selects an entry in the proxy's "names" list for
    /// the caption. Indexes outside the list, or a missing state, hide the item. No checked state
    /// is set.
    /// </summary>
    private void LayerAddCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);

        if (cmdMgr?.GetCommandState("LayerAdd") is Dictionary<string, object> state)
        {
            if (!int.TryParse(GetParameterValue("Index", argparameters.ToString()), out int index)) { visible = false; return; }
            var names = (List<string>)state["names"];
            if (index >= names.Count) { visible = false; return; }
            enabled = cmdMgr.CanExecuteCommand("LayerAdd", index);
            caption.Clear();
            caption.Append(names[index]);
        }
        else
        {
            visible = false;
        }
    }

    /// <summary>
    /// int.Parse throws if Index is missing or not numeric.
    /// </summary>
    private void LayerAddCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var index = int.Parse(GetParameterValue("Index", argparameters.ToString()));
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("LayerAdd", index);
    }

    /// <summary>
    /// Proxy state key and command name are both OpenPresetCommand. Otherwise this follows the
    /// LayerAdd pattern: caption from "names", enabled from CanExecuteCommand, hidden on bad index.
    /// </summary>
    private void OpenPresetCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);

        if (cmdMgr?.GetCommandState("OpenPresetCommand") is Dictionary<string, object> state)
        {
            if (!int.TryParse(GetParameterValue("Index", argparameters.ToString()), out int index)) { visible = false; return; }
            var names = (List<string>)state["names"];
            if (index >= names.Count) { visible = false; return; }
            enabled = cmdMgr.CanExecuteCommand("OpenPresetCommand", index);
            caption.Clear();
            caption.Append(names[index]);
        }
        else
        {
            visible = false;
        }
    }

    private void OpenPresetCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var index = int.Parse(GetParameterValue("Index", argparameters.ToString()));
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("OpenPresetCommand", index);
    }

    /// <summary>
    /// Returns the value of the first "|"-separated segment that begins with paramName, or null
    /// when no segment begins with it or the segment has no "=". Only the text between the first
    /// and second "=" is returned. For "Index=2|Mode=A", Index gives "2". Unlike ParseArguments,
    /// the match is case-sensitive and nothing is trimmed.
    /// </summary>
    private string GetParameterValue(string paramName, string sourceParams)
    {
        var paramsPair = sourceParams.Split('|').FirstOrDefault(x => x.StartsWith(paramName));

        if (paramsPair == null)
        {
            return null;
        }

        var parts = paramsPair.Split('=');
        if (parts.Length < 2)
        {
            return null;
        }

        return parts[1];
    }

    /// <summary>
    /// Enablement follows the proxy's OpenFromVault command. The icon is updated only when the host
    /// is not hiding unavailable server actions.
    /// </summary>
    private void LoadTemplateFromVaultCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        enabled = cmdMgr?.CanExecuteCommand("OpenFromVault") == true;
        if (!UIHelper.HideNonAvailableServerActions)
        {
            SetActionImageFile(imagefile, "Cloud", "Server", "Cloud-Disconnected");
        }
    }

    private void LoadTemplateFromVaultCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("OpenFromVault");
    }

    private void LoadTemplateFromFileCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        enabled = cmdMgr?.CanExecuteCommand("OpenFromFile") == true;
    }

    private void LoadTemplateFromFileCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("OpenFromFile");
    }

    /// <summary>
    /// Forwards to the proxy's SaveToVault command. The vault icon varies with connection state in
    /// the same way as the template load item.
    /// </summary>
    private void SaveCopyToVaultCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        enabled = cmdMgr?.CanExecuteCommand("SaveToVault") == true;
        if (!UIHelper.HideNonAvailableServerActions)
        {
            SetActionImageFile(imagefile, "ReleaseToVault", "ReleaseToVault-Server", "ReleaseToVault-Disconnected");
        }
    }

    private void SaveCopyToVaultCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("SaveToVault");
    }

    /// <summary>
    /// The save, layer move and delete state handlers below all follow one rule: enabled only when
    /// a proxy exists and reports the named command executable; any other view leaves them
    /// disabled.
    /// </summary>
    private void SaveCopyToFileCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        enabled = cmdMgr?.CanExecuteCommand("SaveToFile") == true;
    }

    private void SaveCopyToFileCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("SaveToFile");
    }

    private void SaveCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("Save");
    }

    private void SaveCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        enabled = cmdMgr?.CanExecuteCommand("Save") == true;
    }

    private void LayerDeleteCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        enabled = cmdMgr?.CanExecuteCommand("LayerDelete") == true;
    }

    private void LayerDeleteCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("LayerDelete");
    }

    private void LayerDownCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        enabled = cmdMgr?.CanExecuteCommand("LayerDown") == true;
    }

    private void LayerDownCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("LayerDown");
    }

    private void LayerUpCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        enabled = cmdMgr?.CanExecuteCommand("LayerUp") == true;
    }

    private void LayerUpCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("LayerUp");
    }

    /// <summary>
    /// Visibility rather than enablement, so the item disappears when the material library command
    /// is unavailable.
    /// </summary>
    private void ShowMaterialLibraryCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        visible = cmdMgr?.CanExecuteCommand("OpenMaterialLibrary") == true;
    }

    private void ShowMaterialLibraryCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("OpenMaterialLibrary");
    }

    /// <summary>
    /// Bypasses the command proxy and asks the owning LSM document directly. Non-LSM documents hide
    /// the item.
    /// </summary>
    private void ShowVisualizerCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        visible = argcontext?.GetOwnerDocument() is LsmDocumentBase document && document.CanShowVisualizer();
    }

    private void ShowVisualizerCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        (argcontext?.GetOwnerDocument() as LsmDocumentBase)?.ShowVisualizerWindow();
    }

    private void EditTableSettingsCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        enabled = cmdMgr?.CanExecuteCommand("EditTableSettings") == true;
    }

    private void EditTableSettingsCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        cmdMgr?.ExecuteCommand("EditTableSettings");
    }

    /// <summary>
    /// The parameter text, upper-cased, chooses the proxy command: "csv" maps to ExportCsv and
    /// "simbeor" to ExportToSimbeor. Any other value leaves an empty command name, which is still
    /// passed to the proxy.
    /// </summary>
    private void ExportCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        string commandName = string.Empty;
        switch (argparameters.ToString().ToUpperInvariant())
        {
            case "CSV": commandName = "ExportCsv"; break;
            case "SIMBEOR": commandName = "ExportToSimbeor"; break;
        }
        enabled = cmdMgr?.CanExecuteCommand(commandName) == true;
    }

    /// <summary>
    /// Uses the same mapping as ExportCommandState, so both must change together when a format is
    /// added.
    /// </summary>
    private void ExportCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        var cmdMgr = GetCommandProxy(argcontext);
        string commandName = string.Empty;
        switch (argparameters.ToString().ToUpperInvariant())
        {
            case "CSV": commandName = "ExportCsv"; break;
            case "SIMBEOR": commandName = "ExportToSimbeor"; break;
        }
        cmdMgr?.ExecuteCommand(commandName);
    }

    /// <summary>
    /// Undo and redo go to the document's undo/redo manager rather than the command proxy; without
    /// one both stay disabled.
    /// </summary>
    private void RedoCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var mgr = GetUndoRedoManager(argcontext);
        enabled = mgr?.CanRedo == true;
    }

    private void RedoCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        GetUndoRedoManager(argcontext)?.Redo();
    }

    private void UndoCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var mgr = GetUndoRedoManager(argcontext);
        enabled = mgr?.CanUndo == true;
    }
    private void UndoCommand(IServerDocumentView argcontext, StringBuilder argparameters)
    {
        GetUndoRedoManager(argcontext)?.Undo();
    }

    /// <summary>
    /// Resolves the manager from the per-document UI container of the editor view. Any other view
    /// type, or a container without the service, gives null.
    /// </summary>
    private Melnotro.Infrastructure.UndoRedo.IUndoRedoManager GetUndoRedoManager(IServerDocumentView documentView)
    {
        var document = (documentView as LsmDocumentEditorViewBase)?.GetDocumentUIContainer();
        return document?.TryResolve<Melnotro.Infrastructure.UndoRedo.IUndoRedoManager>();
    }

    /// <summary>
    /// Every proxy-based handler depends on this. A view that is not an LsmDocumentEditorViewBase
    /// yields null, which turns execute handlers into no-ops and state handlers into false.
    /// </summary>
    private Melnotro.LayerStackManager.Services.ICommandProxyManager GetCommandProxy(IServerDocumentView documentView)
    {
        var document = (documentView as LsmDocumentEditorViewBase)?.GetDocumentUIContainer();
        return document?.TryResolve<Melnotro.LayerStackManager.Services.ICommandProxyManager>();
    }

    /// <summary>
    /// Creation is delegated to the WorkspaceManager module through its OpenObject command; the
    /// view argument is not used.
    /// </summary>
    private void CreateNewDocumentCommand(IServerDocumentView document, StringBuilder argParameters)
    {
        DxpHelper.SendCommandToModule("WorkspaceManager", "OpenObject", "ObjectKind=NewAnything|Kind=LsmDoc|Source=Rcs");
    }
    /// <summary>
    /// Empty, so the host's default state applies to CreateNewDocument.
    /// </summary>
    private void CreateNewDocumentCommandState(IServerDocumentView document, StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
    {
    }

    /// <summary>
    /// Opens, or creates, the stackup document bound to the board file of the current PCB, Pcb3DR
    /// or PCBLIB document, then shows it. Other document kinds, or no document, return without
    /// doing anything.
    /// </summary>
    private void OpenPcbLayerStackCommand(IServerDocumentView document, StringBuilder argParameters)
    {
        var serverDocument = document?.GetOwnerDocument();

        var serverDocumentKind = serverDocument?.GetKind();
        if (serverDocumentKind != "PCB" && serverDocumentKind != "Pcb3DR" && serverDocumentKind != "PCBLIB")
        {
            return;
        }

        var pcbFileName = serverDocument.GetFileName();

        // An existing LsmPcbDocument for the same file name, compared ignoring case, is reused.
        // Otherwise a new LsmPcbDoc is created for that file through CreateDocumentShowOrHide,
        // with false as its last argument.
        var doc = GetDocumentByPcbFileName(pcbFileName) ?? CreateDocumentShowOrHide("LsmPcbDoc", pcbFileName, false);

        if (argParameters != null)
        {
            var parsedParams = ParseArguments(argParameters.ToString());

            // The startup tab is applied only when the document is an LsmPcbDocument whose editor
            // view derives from LsmDocumentEditorViewBase. The NavigationManager is still built
            // when no such view exists.
            if (parsedParams?.ContainsKey(TabIndexKey) == true)
            {
                var view = (doc as LsmPcbDocument)?.GetEditorView() as LsmDocumentEditorViewBase;

                var navigationManager = new NavigationManager();
                    // Round-trips the value through int.Parse, so "02" becomes "2" and a
                    // non-numeric value throws before the document is shown.
                    navigationManager.SetStartupTab(int.Parse(parsedParams[TabIndexKey]).ToString());

                view?.SetNavigationManager(navigationManager);
            }
        }

        // Runs for both reused and newly created documents, whether or not a tab index was given.
        Client.ShowDocument(doc);
    }

    /// <summary>
    /// Splits "|"-separated pairs at the first "=" only, lowercasing and trimming keys and trimming
    /// values. "TabIndex = 2|a=b=c" gives {"tabindex":"2","a":"b=c"}. Empty input gives null. A
    /// segment without "=" throws IndexOutOfRangeException, and keys that repeat after lowercasing
    /// throw ArgumentException from ToDictionary.
    /// </summary>
    private Dictionary<string, string> ParseArguments(string argParameters)
    {
        if (string.IsNullOrEmpty(argParameters))
        {
            return null;
        }

        var result = argParameters.Split('|')
            .Select(x => x.Split(new[] { '=' }, 2))
            .ToDictionary(x => x[0].Trim().ToLower(), x => x[1].Trim());

        return result;
    }

    /// <summary>
    /// Accepts the same three kinds that OpenPcbLayerStackCommand handles.
    /// </summary>
    private void OpenPcbLayerStackCommandState(IServerDocumentView document, StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
    {
        var serverDocumentKind = document?.GetOwnerDocument()?.GetKind();
        enabled = serverDocumentKind == "PCB" || serverDocumentKind == "Pcb3DR" || serverDocumentKind == "PCBLIB";
    }

    /// <summary>
    /// LsmDocX and LsmDoc both create an LsmDocument, LsmPcbDoc creates an LsmPcbDocument that
    /// shares the module's provider manager, and any other kind throws.
    /// </summary>
    protected override IServerDocument NewDocumentInstance(string argKind, string argFileName)
    {
        LsmDocumentBase newDoc = argKind switch
        {
            "LsmDocX" or "LsmDoc" => new LsmDocument(this, argKind, argFileName),
            "LsmPcbDoc" => new LsmPcbDocument(this, ProviderManager, argKind, argFileName),
            _ => throw new Exception("Unknown document kind: " + argKind),
        };

        // Initialize runs before the workspace registration, so the document is set up by the time
        // it is added. Documents not implementing ILayerStackServerDocumentHelper are not added.
        newDoc.Initialize();

        (newDoc as ILayerStackServerDocumentHelper)?.AddToDxpWorkspace();

        return newDoc;
    }

    /// <summary>
    /// The base destruction runs first, then the document is removed from the workspace, and it is
    /// disposed last.
    /// </summary>
    public override void DestroyDocumentImpl(IServerDocument argDocument)
    {
        base.DestroyDocumentImpl(argDocument);
        (argDocument as ILayerStackServerDocumentHelper)?.RemoveDocumentFromWorkspace();
        (argDocument as IDisposable)?.Dispose();
    }

    /// <summary>
    /// Linear scan over the module's open documents. It returns the first LsmPcbDocument whose
    /// PcbFileName matches ignoring case, or null.
    /// </summary>
    public IServerDocument GetDocumentByPcbFileName(string pcbFileName)
    {
        for (int i = 0; i < DocumentCount; i++)
        {
            var document = GetDocuments(i) as LsmPcbDocument;
            if (document != null && string.Equals(document.PcbFileName, pcbFileName, StringComparison.OrdinalIgnoreCase))
            {
                return document;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches through the board object rather than the file name: an LSM document belongs to the
    /// PCB document when both boards report the same I_ObjectAddress. Documents that are not PCB
    /// documents, or have no board, return null.
    /// </summary>
    public LsmPcbDocument GetChildLsmDocument(IServerDocument pcbDocument)
    {
        var board = (pcbDocument as IPCBDocumentInterface)?.GetIBoard();
        if (board == null)
            return null;

        for (int i = 0; i < DocumentCount; i++)
        {
            var lsmDoc = GetDocuments(i) as LsmPcbDocument;
            if (lsmDoc is ILayerStackServerDocumentHelper lsmPcbDoc)
            {
                var pcbDoc = lsmPcbDoc.GetBoard();
                if (pcbDoc?.I_ObjectAddress() == board.I_ObjectAddress())
                {
                    return lsmDoc;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Only document notifications are handled; every other kind, and any code not listed, returns
    /// immediately.
    /// </summary>
    public override void ReceiveNotification(INotification notification)
    {
        var documentNotification = notification as IDocumentNotification;
        if (documentNotification == null)
        {
            return;
        }

        var notificationCode = documentNotification.GetCode();
        var serverDocument = documentNotification.GetServerDocument();

        switch (notificationCode)
        {
            case 3:
                // Acivate document
                if (serverDocument is LsmDocumentBase document)
                {
                    // On each activation of an LSM document, subscribers receive a unit system
                    // change for its stackup and, when the stackup has a document id, an active
                    // document change carrying that id.
                    var msngr = LsmModuleComponent?.ComponentContainer.TryResolve<IMessenger>();
                    msngr?.Send(new UnitSystemChangedMessage((object)document.StackupDocument));

                    var stckDoc = ((IStackupDocumentData)document.StackupDocument)?.DocumentId;
                    if (stckDoc != null) 
                        msngr?.Send(new ActiveDocumentChanged(this, stckDoc.Value));

                    // The properties panel is opened only on the first activation. Later
                    // activations of a PCB-bound document resynchronize from the board when the
                    // document reports it is needed.
                    if (!document.ActivatedAtLeastOnce)
                    {
                        DisplayPropertiesPanel(document.GetEditorView());
                        document.ActivatedAtLeastOnce = true;
                    }
                    else
                    {
                        if (document is LsmPcbDocument pcbDocument && pcbDocument.IsSynchronizationWithPcbNeeded())
                        {
                            pcbDocument.SynchronizeDataFromPcb();
                        }
                    }
                }
                break;
            case 4:
                // Rename PCB document
                var pcbDoc4 = GetChildLsmDocument(serverDocument);
                if (pcbDoc4 != null)
                {
                    var newFilePath = LsmPcbDocument.GetStackupFilePath(serverDocument.GetFileName());
                    pcbDoc4.SetFileName(newFilePath);
                }
                break;
            case 40:
                // Open
                var pcbDoc = GetChildLsmDocument(serverDocument);
                if (pcbDoc == null)
                {
                    return;
                }
                pcbDoc.AddToDxpWorkspace();
                break;
            case 42:
                // Close
                var pcbDoc2 = GetChildLsmDocument(serverDocument);
                pcbDoc2?.RemoveDocumentFromWorkspace();
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Asks the host to show the interactive properties panel for the given view without taking
    /// focus. Nothing is sent when Client does not implement IProcessLauncher.
    /// </summary>
    private void DisplayPropertiesPanel(IServerDocumentView view)
    {
        var message = new StringBuilder("InteractiveProperties:DisplayInteractivePropertiesPanel");
        var parameter = new StringBuilder("Action=Show|SetFocus=False");
        (Client as IProcessLauncher)?.SendMessage(message, parameter, 10000, view);
    }

    /// <summary>
    /// Explicit interface implementation, reachable only through ILayerStackManager. It creates a
    /// document with no board.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ILayerStackDocument Rt_LayerStackManager.Interfaces.ILayerStackManager.CreateDocument()
    {
        return new LayerStackDocument(this.LsmModuleComponent, this.ProviderManager, null);
    }

    /// <summary>
    /// Wraps the given board in a new layer stack document that shares the module component and
    /// provider manager. Boards not implementing IPCB_Board4 cause an ArgumentException.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public ILayerStackDocument OpenDocumentFromPcb([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Board argBoard)
    {
        var board = argBoard as IPCB_Board4 ?? throw new ArgumentException("Interface IPCB_Board4 not supported");
        return new LayerStackDocument(this.LsmModuleComponent, this.ProviderManager, board);
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerStackupDocumentPainterView Rt_LayerStackManager.Interfaces.ILayerStackManager.CreateLayerStackPainterView()
    {
        // Each call builds a new painter view around a new painter form.
        return new LayerStackPainterView(new LayerStackPainterForm());
    }

    /// <summary>
    /// Delegates to the shared provider manager, so the providers match those used by
    /// LsmPcbDocument instances.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public ILayerStackProvider GetLayerStackProvider(RT_PCB.IPCB_Board board)
    {
        return ProviderManager.GetProvider(board);
    }

    public void RemoveLayerStackProvider(RT_PCB.IPCB_Board board)
    {
        ProviderManager.RemoveProvider(board);
    }

    protected override void RegisterOptionsPages()
    {
        base.RegisterOptionsPages();

        // The page is constructed only when the host requests it, and each request gets a fresh
        // data manager.
        RegisterOptionsPageCreator(LayerStackManagerSettingsOptionsPageName, () =>
        {
            return new LayerStackManagerSettingDxpOptionsPage(
                this.GetLayerStackManagerSettingsDataManager());
        });
    }

    /// <summary>
    /// Settings sections, each a pair of settings group and path, handed to the options data
    /// manager as the set included in settings export and import.
    /// </summary>
    private static readonly SettingsSectionId[] settingsToExportImport = new SettingsSectionId[]
    {
        new SettingsSectionId("LayerStackManagerModule", "/DocumentSettingsDialogViewModel"),
        new SettingsSectionId("LayerStackManagerModule", "/LayerStackVisualizerViewModel"),
        new SettingsSectionId("LayerStackManagerModule", "/LsmPcbDocumentEditor"),
        new SettingsSectionId("LayerStackManagerModule", "/LsmPcbDocumentEditor/DrillSpans"),
        new SettingsSectionId("LayerStackManagerModule", "/LsmPcbDocumentEditor/Impedance"),
        new SettingsSectionId("LayerStackManagerModule", "/LsmPcbDocumentEditor/Stackup"),
        new SettingsSectionId("LayerStackManagerModule", "/LsmPcbDocumentEditor/ViaSpans"),
        new SettingsSectionId("LayerStackManagerModule", "/{14287296-99C7-48D9-B658-BB33616C029D}/{6D4841BF-863E-409C-B969-FF8AA7755C3F}"),
        new SettingsSectionId("LayerStackManagerUI", "/LsmPcbDocumentEditor/DrillSpans/DrillSpansGrid"),
        new SettingsSectionId("LayerStackManagerUI", "/LsmPcbDocumentEditor/Impedance/ImpedanceGrid"),
        new SettingsSectionId("LayerStackManagerUI", "/LsmPcbDocumentEditor/Stackup/StackupGrid"),
        new SettingsSectionId("LayerStackManagerUI", "/LsmPcbDocumentEditor/ViaSpans/ViaSpansGrid"),
    };

    /// <summary>
    /// Combines the module name, the section list, the host options manager and the settings data
    /// source resolved from the module component's container. A new manager is returned on every
    /// call.
    /// </summary>
    public IOptionsFormDataManager GetLayerStackManagerSettingsDataManager()
    {
        return new LayerStackManagerSettingDxpOptionsFormDataManager(this.ModuleName,
            settingsToExportImport,
            this.Client.GetOptionsManager(),
            this.LsmModuleComponent.ComponentContainer.Resolve<ISettingsDataSource>());
    }
}
