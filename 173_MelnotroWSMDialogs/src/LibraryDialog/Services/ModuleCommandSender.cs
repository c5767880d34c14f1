/*
 * Turns library-dialog actions into module commands sent through the DXP message router with no
 * document view attached. Library creation, component creation and library import send their
 * command straight away. Template, footprint and symbol creation first look up a vault folder
 * asynchronously. If the folder is missing they show an error and stop; otherwise they send an
 * add-model command carrying the vault, folder and content-type identifiers. Footprint and symbol
 * folders come from vault settings read once on first use, with built-in paths as the fallback.
 */
using System;
using System.Threading.Tasks;

using Melnotro.WSM.Dialogs.LibraryDialog.Helpers;
using Melnotro.WSM.Dialogs.LibraryDialog.Interfaces;
using Melnotro.WSM.Dialogs.Properties;

using DXP;

using RT_ClientServerInterface;
using Rt_EDMS;

namespace Melnotro.WSM.Dialogs.LibraryDialog.Services;

internal static class ModuleCommandSender
{
    private const string DefaultTemplatesFolderPath = @"Managed Content\Templates\Component Templates";
    private const string DefaultSymbolsFolderPath = @"Components\Models\Symbols";
    private const string DefaultFootprintsFolderPath = @"Components\Models\Footprints";

    private const string OpenObjectModuleCommand = @"WorkspaceManager:OpenObject";
    private const string AddNewModuleCommand = @"VaultExplorer:AddNewModel";
    private const string OpenObjectParameters = @"ObjectKind=NewAnything|Kind={0}";

    private const string MigrateLibraryModuleCommand = @"LibraryMigrator:MigrateLibraryList";

    /// <summary>
    /// Built on first access, so Initialize runs at most once per process under Lazy's default
    /// thread-safe mode; only the footprint and symbol paths read it.
    /// </summary>
    private static readonly Lazy<IVaultSettingsStorage> settingsStorage = new(() =>
    {
        VaultSettingsStorage storage = new ();
        storage.Initialize();
        return storage;
    });

    private const string ComponentKind = "CmpLib";

    public static void CreateLibrary(string kind)
    {
        // The kind goes into the Kind field, e.g. "CmpLib" yields
        // "ObjectKind=NewAnything|Kind=CmpLib".
        Send(OpenObjectModuleCommand, string.Format(OpenObjectParameters, kind));
    }

    public static void ImportLibrary(string libraryPath)
    {
        Send(MigrateLibraryModuleCommand, $"LibraryPath={libraryPath}");
    }

    public static void CreateComponent()
    {
        Send(OpenObjectModuleCommand, string.Format(OpenObjectParameters, ComponentKind));
    }

    public static async Task CreateComponentTemplate()
    {
        await CreateObject(DefaultTemplatesFolderPath, "D26647D6-2546-4945-852E-CDE06B7E55AD");
    }

    public static async Task CreateFootprint()
    {
        // A null or empty configured path selects the default, so an unset setting sends the
        // command for "Components\Models\Footprints".
        await CreateObject(string.IsNullOrEmpty(settingsStorage.Value.ComponentsFootprintReleaseVaultPath)
                               ? DefaultFootprintsFolderPath
                               : settingsStorage.Value.ComponentsFootprintReleaseVaultPath,
                           "CB09A478-E317-11DF-B822-12313F0024A2");
    }

    public static async Task CreateSymbol()
    {
        await CreateObject(string.IsNullOrEmpty(settingsStorage.Value.ComponentsSymbolReleaseVaultPath)
                               ? DefaultSymbolsFolderPath
                               : settingsStorage.Value.ComponentsSymbolReleaseVaultPath,
                           "CB22DA24-E317-11DF-B822-12313F0024A2");
    }
    
    private static async Task CreateObject(string folderPath, string contentType)
    {
        IEDMS_Vault vault = ServerHelper.CurrentVault;
        IULB_Folder folder = await ServerHelper.GetFolder(vault, folderPath);
        // A missing folder is reported here instead of thrown, so callers awaiting this method see
        // normal completion.
        if (folder == null)
        {
            Messages.ShowError(string.Format(Resources.Error_FolderRequiredMessage, folderPath), Resources.Error_FolderRequiredCaption);
            return;
        }

        // Fields are separated by "|", the same separator used in the open-object parameters.
        Send(AddNewModuleCommand, $"VaultGUID={vault.GetVaultGUID()}|FolderGUID={folder.GetGUID()}|ModelContentType={contentType}");
    }

    private static void Send(string moduleCommand, string parameters)
    {
        Utils.MessageRouterSendCommandToModule(moduleCommand, parameters, (IServerDocumentView)null);
    }
}
