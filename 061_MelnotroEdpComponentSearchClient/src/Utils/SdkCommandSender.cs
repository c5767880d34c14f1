/*
 * Implements ICommandSender by handing each UI request to the host application. Simple commands
 * are sent as named messages through DXP.Utils.MessageRouterSendCommandToModule, with key=value
 * arguments joined by pipes. Vault-bound commands first resolve a vault through
 * VaultUtils.TryGetVaultByGuid, then call the popup or GUI interfaces of the EDesignData server
 * module. Most methods return Success once the command has been dispatched. Error is returned when
 * the server interface, the vault or a required vault object cannot be obtained. The single and
 * batch edit paths time themselves and report to PerformanceAnalytics when a call takes more than
 * 200 ms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.Interfaces;
using Rt_EDesignData;
using Rt_EDMS;
using rt_basic;
using DXP;
using Melnotro.Dxp.Classes;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;

/// <summary>
/// Command sender that interacts with actions available in the Melnotro SDK
/// </summary>
internal partial class SdkCommandSender : ICommandSender
{
    /// <summary>
    /// The module is looked up again on each access. If it does not implement
    /// IEDesignDataInterface, `as` yields null, and callers that cast that null to a narrower
    /// interface get null, which their null checks turn into Error.
    /// </summary>
    private static IEDesignDataInterface EDesignDataServer =>
        DXP.GlobalVars.Client.GetServerModuleByName("EDesignData") as IEDesignDataInterface;

    public CommandResult AddRemoveLibraries()
    {
        EDP.Utils.LoadIntegratedLibraryManager().AddRemoveLibraries();
        return CommandResult.Success;
    }

    public CommandResult OpenReport(string libraryGuid)
    {
        // The current view is passed as the routing context; with no client it becomes null
        // through the null-conditional call.
        DXP.Utils.MessageRouterSendCommandToModule("IntegratedLibrary:GenerateComponentReportAdvanced",
            "LibraryGUID=" + libraryGuid, DXP.GlobalVars.Client?.GetCurrentView());

        return CommandResult.Success;
    }

    public CommandResult ShowItemHistory(string serverGuid, string itemGuid)
    {
        // A hard cast, so a non-null document of another type throws; a null document is caught by
        // the check below.
        var salesItemDocument = (IReleasedItemDocument)DXP.GlobalVars.Client.OpenDocument("RELEASEDITEM", "Item.Item");
        if (salesItemDocument == null)
        {
            return CommandResult.Error;
        }

        if (!VaultUtils.TryGetVaultByGuid(serverGuid, out var vault, out _))
        {
            return CommandResult.Error;
        }

        // The document must be bound to the vault and item before it is shown, otherwise it would
        // open with no content state.
        salesItemDocument.SetState_Item(vault, itemGuid);
        DXP.GlobalVars.Client.ShowDocument(salesItemDocument);
        return CommandResult.Success;
    }

    /// <summary>
    /// Loads the item, revision and folder in parallel and waits for all of them, so EditRevision
    /// can check permissions against a consistent set of objects.
    /// </summary>
    private void RetrieveEditData(string itemGuid, string revisionGuid, IEDMS_Vault vault,
        out IULB_ItemRevision revision, out IULB_Folder folder, out IULB_Item item)
    {
        IULB_ItemRevision localRevision = null;
        IULB_Folder localFolder = null;
        IULB_Item localItem = null;

        // The item lookup depends on nothing else, so it starts at once in the background.
        var tasks = new List<Task>
        {
            Task.Factory.StartNew(() => { localItem = vault.ItemByGUID(itemGuid); })
        };

        // Fetched on the calling thread before the next tasks start, because their closures read
        // localRevision; starting them earlier would dereference null.
        localRevision = vault.ItemRevisionByGUID(revisionGuid);

        tasks.Add(Task.Factory.StartNew(() =>
        {
            var folderGuid = localRevision.GetFolderGUID();
            localFolder = vault.FolderByGUID(folderGuid);
        }));
        tasks.Add(Task.Factory.StartNew(() =>
        {
            vault.LifeCycleStateByGUID(localRevision.GetLifeCycleStateGUID());
        }));

        // All three locals are assigned only after this wait. An exception in any task surfaces
        // here as an AggregateException and propagates out of the method.
        Task.WaitAll(tasks.ToArray());

        revision = localRevision;
        folder = localFolder;
        item = localItem;
    }

    public CommandResult EditRevision(string serverGuid, string itemGuid, string revisionGuid)
    {
        // Timed in the finally block so that early Error returns and exceptions are measured too.
        var sw = Stopwatch.StartNew();
        try
        {
            var popup = (IEDesignData_VaultAspectItemsPopup)EDesignDataServer;
            if (popup == null)
            {
                return CommandResult.Error;
            }

            if (!VaultUtils.TryGetVaultByGuid(serverGuid, out var vault, out _))
            {
                return CommandResult.Error;
            }

            RetrieveEditData(itemGuid, revisionGuid, vault, out var revision, out var folder, out var item);

            if (!popup.CanEditItemRevision(vault, folder, revision))
            {
                return CommandResult.Error;
            }

            popup.EditItemRevision(vault, folder, item, revision);

            return CommandResult.Success;
        }
        finally
        {
            sw.Stop();
            // Only slow calls are reported: 350 ms sends 350, while 150 ms sends nothing.
            if (sw.ElapsedMilliseconds > 200)
            {
                PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue(
                    "CS.EditComponent",
                    Convert.ToInt32(sw.ElapsedMilliseconds));
            }
        }
    }

    public async Task<CommandResult> BatchEditRevision(string serverGuid,
        ICollection<KeyValuePair<string, string>> itemsRevisions)
    {
        var sw = Stopwatch.StartNew();
        try
        {
            var popup = (IEDesignData_VaultAspectItemsPopup)EDesignDataServer;
            if (popup == null)
            {
                return CommandResult.Error;
            }

            if (!VaultUtils.TryGetVaultByGuid(serverGuid, out var vault, out _))
            {
                return CommandResult.Error;
            }

            // Dictionary-style pairs: keys are passed as item GUIDs and values as revision GUIDs,
            // and the two are fetched as separate lists.
            var itemsResult = await GetItemsByGuidAsync(vault, itemsRevisions.Select(c => c.Key).ToArray(), false, default(TEDMS_GetOptions));
            IInterfaceList items = itemsResult.GetItems();

            var revisionsResult = await GetItemRevisionsByGuidAsync(vault, itemsRevisions.Select(c => c.Value).ToArray(), false);
            IInterfaceList revisions = revisionsResult.GetItemRevisions();

            // The folder comes from the first item only, and every revision in the batch is edited
            // under it. An empty item list yields null and therefore Error.
            var folder = items.GetEnumerableHardInterface<IULB_Item>().FirstOrDefault()?.GetFolderGUID();
            if (folder == null)
            {
                return CommandResult.Error;
            }

            var vaultFolder = vault.FolderByGUID(folder);
            if (vaultFolder == null)
            {
                return CommandResult.Error;
            }

            popup.BatchEditItemRevision(vault, vaultFolder, items, revisions);

            return CommandResult.Success;
        }
        finally
        {
            sw.Stop();
            if (sw.ElapsedMilliseconds > 200)
            {
                PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue(
                    "CS.BatchEditComponents",
                    Convert.ToInt32(sw.ElapsedMilliseconds));
            }
        }
    }

    public CommandResult EditLibraryComponent(string libraryGuid, string libraryPath, string name)
    {
        DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:OpenObject",
            "FileName=" + libraryPath + "|FocusedComponentName=" + name, DXP.GlobalVars.Client?.GetCurrentView());

        return CommandResult.Success;
    }

    public CommandResult ShowInVaultExplorer(string serverGuid, string itemGuid, string revisionGuid)
    {
        // There is no null check here, so if the server module is missing this throws instead of
        // returning Error. The second argument is always an empty string.
        EDesignDataServer.GetState_ReleaseManager().ShowInVaultExplorer(serverGuid, string.Empty, itemGuid, revisionGuid);
        return CommandResult.Success;
    }

    public CommandResult BatchItemComponentTypeChange(string serverGuid, IEnumerable<string> itemGuids, string componentTypeToFocus, out string errorMessage)
    {
        errorMessage = string.Empty;
        var gui = (IEDesignData_GUIActions)EDesignDataServer;
        if (gui == null)
        {
            return CommandResult.Error;
        }

        // The vault lookup's message is passed straight to the caller through errorMessage.
        if (!VaultUtils.TryGetVaultByGuid(serverGuid, out var vault, out errorMessage))
        {
            return CommandResult.Error;
        }

        if (!gui.BatchItemComponentTypeChange(vault, new ADStrings(itemGuids), componentTypeToFocus,
                out errorMessage))
        {
            // A false result with no message counts as the user backing out (Cancelled); any
            // message makes it an Error.
            return string.IsNullOrEmpty(errorMessage) ? CommandResult.Cancelled : CommandResult.Error;
        }

        return CommandResult.Success;
    }

    public CommandResult DownloadComponents(string serverGuid, IEnumerable<string> revisionGuids)
    {
        // Statistics are sent first. If the vault cannot be found, that step returns silently and
        // the export still runs.
        SendStatisticDownloadItemRevisions(serverGuid, revisionGuids);
        // Revision GUIDs are joined with newlines inside one argument, because the pipe character
        // separates arguments.
        DXP.Utils.MessageRouterSendCommandToModule("IntegratedLibrary:ExportToZip",
            "VaultGUID=" + serverGuid + "|RevisionGUIDs=" + string.Join(Environment.NewLine, revisionGuids), null);

        return CommandResult.Success;
    }

    public CommandResult SaveComponentToConnectedWorkspace(string vaultGUID, string itemGUID, string revisionGUID)
    {
        // Here the argument string is built by ParameterList instead of by concatenation.
        ParameterList parameters = new();
        parameters.AddParameter("VaultGUID", vaultGUID);
        parameters.AddParameter("ItemGUID", itemGUID);
        parameters.AddParameter("RevisionGUID", revisionGUID);

        DXP.Utils.MessageRouterSendCommandToModule("SingleComponentEditor:SaveComponentToConnectedWorkspace", parameters.ToString(), null);

        return CommandResult.Success;
    }

    public CommandResult CreateComponent()
    {
        DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:OpenObject", "ObjectKind=NewAnything|Kind=CmpLib", null);
        return CommandResult.Success;
    }

    public CommandResult ConfigureInstalledVaults()
    {
        // If no vault manager is available, nothing happens and Success is still returned.
        EDP.Utils.GetVaultManager()?.ConfigureInstalledVaults();
        return CommandResult.Success;
    }

    public CommandResult ShowLoginDialog()
    {
        // An empty workspace string is passed to the login call.
        EDP.Utils.GetDXPServerManager()?.LoginWithWorkspace(string.Empty);
        return CommandResult.Success;
    }

    public CommandResult CloneItemRevision(string serverGuid, string itemGuid, string revisionGuid)
    {
        var popup = (IEDesignData_VaultAspectItemsPopup)EDesignDataServer;
        if (popup == null)
        {
            return CommandResult.Error;
        }

        if (!VaultUtils.TryGetVaultByGuid(serverGuid, out var vault, out _))
        {
            return CommandResult.Error;
        }

        // Unlike EditRevision, these lookups run one after another. The item is fetched only after
        // the clone permission check has passed.
        var revision = vault.ItemRevisionByGUID(revisionGuid);
        var folderGuid = revision.GetFolderGUID();
        var folder = vault.FolderByGUID(folderGuid);

        if (!popup.CanCloneItemRevision(vault, folder, revision))
        {
            return CommandResult.Error;
        }

        var item = vault.ItemByGUID(itemGuid);

        popup.CloneItemRevision(vault, folder, item, revision);

        return CommandResult.Success;
    }

    public bool CanShowMigrateLibraryDialog(string libraryPath)
    {
        // The result depends only on whether the server manager returns an enterprise vault;
        // libraryPath takes no part in it.
        var vault = EDP.Utils.GetDXPServerManager().GetEnterpriseVault();
        return vault != null;
    }

    public CommandResult ShowMigrateLibraryDialog(string libraryPath)
    {
        DXP.Utils.MessageRouterSendCommandToModule("LibraryMigrator:MigrateLibraryList",
            "LibraryPath=" + libraryPath, null);

        return CommandResult.Success;
    }

    public CommandResult CreateModel(string vaultGuid, string folderGuid, string modelContentType)
    {
        DXP.Utils.MessageRouterSendCommandToModule("VaultExplorer:AddNewModel",
            $"VaultGUID={vaultGuid}|FolderGUID={folderGuid}|ModelContentType={modelContentType}", null);

        return CommandResult.Success;
    }

    private void SendStatisticDownloadItemRevisions(string serverGuid, IEnumerable<string> revisionGuids)
    {
        if (!VaultUtils.TryGetVaultByGuid(serverGuid, out var vault, out _))
        {
            return;
        }

        // The pattern match covers both a missing module and a wrong type. Either way statistics
        // are skipped without an error.
        if (EDesignDataServer is not IEDesignData_VaultAspectItemsPopup popup)
        {
            return;
        }

        ADStrings revisionsGuidsParameter = new ADStrings(revisionGuids);

        popup.SendStatisticUseItemRevisionsAsync(vault, revisionsGuidsParameter, "Download");
    }

    public CommandResult NavigateToRevision(string vaultGuid, string revisionHrid)
    {
        // This command uses URL-style '&' separators, unlike the pipe-separated commands above.
        DXP.Utils.MessageRouterSendCommandToModule("EDesignData:NavigateToItem_URL",
            "Vault=" + vaultGuid + "&HRID=" + revisionHrid, null);

        return CommandResult.Success;
    }
}
