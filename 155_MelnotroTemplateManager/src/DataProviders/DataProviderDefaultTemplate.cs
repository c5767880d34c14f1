/*
 * Manages the default template for each document kind, stored as paths in the workspace
 * preferences. Reading starts at AsyncGetDefaultTemplateList and goes through
 * LoadDefaultTemplateInfoList, which collects one stored path per document kind. It then reaches
 * AsyncFillDefaultTemplateList, which turns plain file paths into local templates at once and
 * hands vault item links to an asynchronous server lookup. Each pending vault query sits in
 * vaultAsyncResultList; HandleGetVaultItemsCallback removes finished ones, converts their items
 * into server templates and reports success once the list is empty. Writing clears all stored
 * defaults, then stores a path or vault link per template under every project document key for its
 * kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.TemplateManager.Common;
using Melnotro.TemplateManager.Common.Interfaces;
using Melnotro.TemplateManager.DataInfo;
using EDP;
using EDP.Classes;
using RT_Workspace;
using RT_CommonInterfaces;
using Rt_EDMS;
using static Melnotro.TemplateManager.Common.Consts;
using static Melnotro.TemplateManager.Common.TemplatesAsyncResult;
using static Melnotro.TemplateManager.Common.Utils;
using System.Windows.Forms;
using rt_basic;
using Melnotro.Dxp.Classes;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.TemplateManager.DataProviders;

public partial class DataProviderDefaultTemplate
{
    /// <summary>
    /// Used as both display names of a server default whose vault item or revision could not be
    /// resolved.
    /// </summary>
    private const string Unknown = "<Unknown>";

    /// <summary>
    /// Context parameter names read back in HandleGetVaultItemsCallback; they have to match the
    /// names under which the vault query context was filled.
    /// </summary>
    private const string ParameterNameTemplatesAsyncResult = "TemplatesAsyncResult";

    private const string ParameterNameDefaultTemplateInfoList = "DefaultTemplateInfoList";


    /// <summary>
    /// Returns a result already set to an error when the workspace or its preferences are missing.
    /// Otherwise it reads the stored defaults and starts filling, so local entries are ready at
    /// once and server entries arrive through the callback.
    /// </summary>
    public ITemplatesAsyncResult AsyncGetDefaultTemplateList(TTemplateSource source, Action<ITemplatesAsyncResult> callback)
    {
        var preferences = GlobalVars.EDPWorkspace?.DM_Preferences();
        if (preferences == null)
        {
            var result = new TemplatesAsyncResult(callback);
            result.SetError("Preferences are not available");
            return result;
        }
        var defaultTemplateInfoList = LoadDefaultTemplateInfoList(preferences);
        return AsyncFillDefaultTemplateList(defaultTemplateInfoList, source, callback);
    }

    /// <summary>
    /// Replaces the whole stored set: existing defaults are cleared before writing, so a kind
    /// absent from the list loses its default. A null list or missing preferences leaves everything
    /// unchanged, and null or unsupported entries are skipped one by one.
    /// </summary>
    public void SetDefaultTemplateList(List<ITemplateInfo> list)
    {
        if (list == null) return;

        var preferences = GlobalVars.EDPWorkspace?.DM_Preferences();
        if (preferences == null) return;

        preferences.ClearDefaultTemplateFiles();
        list.ForEach(i => SetDefaultTemplate(i, preferences));
    }

    public ITemplateInfo ChooseDefaultTemplateFromDisk(TTemplateKind kind)
    {
        // Single-file dialog filtered to the extensions allowed for this kind as a default
        // template.
        using var fileDialog = new OpenFileDialog
        {
            Multiselect = false,
            Filter = BuildSupportedDefaultTemplateFileExtensionsPattern(kind),
            FilterIndex = 1,
        };

        // Starts in the configured template folder when it exists; otherwise the dialog returns to
        // its previous directory.
        var templatePath = GlobalVars.EDPWorkspace?.DM_Preferences()?.GetTemplatePath_Sch();
        if (!string.IsNullOrEmpty(templatePath) && Directory.Exists(templatePath))
        {
            fileDialog.InitialDirectory = templatePath;
        }
        else
        {
            fileDialog.RestoreDirectory = true;
        }

        // Null means no usable choice: cancel, no file name, a file that no longer exists, or one
        // that fails the kind check after a warning is shown.
        if (fileDialog.ShowDialog() != DialogResult.OK) return null;
        var filePath = fileDialog.FileNames.Length > 0 ? fileDialog.FileNames[0] : string.Empty;
        if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) return null;

        if (!IsSupportedTemplateFile(filePath, kind, true))
        {
            MessageBox.ShowWarning("The chosen file could not be used as default template." +
                                   " Please check the validity of the file.", "Template default");
            return null;
        }

        // The chosen file becomes a local template with an empty sub kind; nothing is written to
        // preferences here.
        return TemplateInfo.CreateLocal(kind, string.Empty, filePath);
    }

    /// <summary>
    /// The same path is written once for each project document kind supported by the template kind.
    /// </summary>
    private void SetDefaultTemplateDocumentPath(TTemplateKind templateKind, string documentKind, string path,
        IWorkspacePreferences preferences)
    {
        var supportedProjectDocumentKinds = GetSupportedProjectDocumentKindsByTemplateKind(templateKind);
        foreach (var projectDocumentKind in supportedProjectDocumentKinds)
        {
            // The key is the bare document kind for the FREEDOCSPROJECT entry and
            // "project:document" otherwise; for example, project kind A and document kind B give
            // "A:B".
            var documentKeyName = IsSameText(projectDocumentKind, "FREEDOCSPROJECT")
                ? documentKind 
                : projectDocumentKind + ":" + documentKind;
            preferences.SetDefaultTemplateFile_NotExpanded(documentKeyName, path);
        }
    }

    private void SetDefaultTemplate(ITemplateInfo templateInfo, IWorkspacePreferences preferences)
    {
        if (templateInfo == null || !IsSupportedDefaultTemplateKind(templateInfo.Kind())) return;

        var path = BuildDefaultTemplatePath(templateInfo);
        // An empty path comes from a source other than local or server, and such templates are not
        // stored.
        if (string.IsNullOrEmpty(path)) return;

        var documentKind = GetDocumentKindByTemplateKindToSetDefault(templateInfo.Kind(), templateInfo.SubKind());
        SetDefaultTemplateDocumentPath(templateInfo.Kind(), documentKind, path, preferences);
    }

    private string BuildDefaultTemplatePath(ITemplateInfo template)
    {
            // Local templates store their full file name; server templates store a vault
            // navigation link that names the vault and item and asks for the last revision.
            switch (template.Source())
            {
                case TTemplateSource.tsLocal:
                    return template.FullFileName();
                case TTemplateSource.tsServer:
                    // Extensions are joined with commas and every dot is removed, so ".x" and ".y"
                    // become "x,y".
                    var fileExt = string.Join(",",GetTemplateFileExtensions(template.Kind(), true)).Replace(".", string.Empty);
                    return "dxp://VaultExplorer:Navigate_URL?" +
                           $"VaultGUID={template.VaultGUID()}&ItemGUID={template.ItemGUID()}" +
                           $"&RevisionMode=Last&FileExt={fileExt}";
                default:
                    return string.Empty;
        }
    }

    private List<DefaultTemplateInfo> LoadDefaultTemplateInfoList(IWorkspacePreferences preferences)
    {
        var defaultTemplateInfoList = new List<DefaultTemplateInfo>();
        var path = string.Empty;
        foreach (var kind in SupportedDefaultTemplateKinds)
        {
            var docKind = GetDocumentKindByTemplateKindToSetDefault(kind, string.Empty);
            // Only the first supported kind that maps to a given document kind is recorded; later
            // kinds with the same document kind are skipped.
            if (defaultTemplateInfoList.Any(i => IsSameText(i.DocKind(), docKind))) continue;

            var supportedProjectDocumentKinds = GetSupportedProjectDocumentKindsByTemplateKind(kind);
            // Project document keys are tried in order and the first non-empty stored path wins,
            // which gives at most one entry per document kind.
            foreach (var projectDocumentKind in supportedProjectDocumentKinds)
            {
                var documentKeyName = IsSameText(projectDocumentKind, "FREEDOCSPROJECT")
                    ? docKind 
                    : projectDocumentKind + ":" + docKind;
                
                path = preferences.GetDefaultTemplateFile_NotExpanded(documentKeyName);
                if (string.IsNullOrEmpty(path)) continue;

                defaultTemplateInfoList.Add(new DefaultTemplateInfo(kind, docKind, path));
                break;
            }
        }

        return defaultTemplateInfoList;
    }

    private ITemplatesAsyncResult AsyncFillDefaultTemplateList(List<DefaultTemplateInfo> templateInfoList,
        TTemplateSource source, Action<ITemplatesAsyncResult> callback)
    {
        var localTemplateInfoList = new List<DefaultTemplateInfo>();
        var serverTemplateInfoList = new List<DefaultTemplateInfo>();
        // Entries are split by whether their path is a vault item link. tsAny keeps both groups,
        // tsServer keeps only links, tsLocal keeps only file paths, and any other source keeps
        // neither.
        foreach (var item in templateInfoList)
        {
            if (IsVaultItemLink(item.Path()))
            {
                if (source is TTemplateSource.tsAny or TTemplateSource.tsServer)
                {
                    serverTemplateInfoList.Add(item);
                }
            }
            else if (source is TTemplateSource.tsAny or TTemplateSource.tsLocal)
            {
                localTemplateInfoList.Add(item);
            }
        }

        var templateList = new List<ITemplateInfo>();
        // Local templates go first into the same list the server step receives, so the final
        // result holds both.
        FillLocalDefaultTemplateList(localTemplateInfoList, templateList);
        return AsyncFillServerDefaultTemplateList(serverTemplateInfoList, templateList, callback);
    }

    private void FillLocalDefaultTemplateList(List<DefaultTemplateInfo> templateInfoList, List<ITemplateInfo> templateList)
    {
        // Stored paths become local templates without checking that the files still exist.
        foreach (var item in templateInfoList)
        {
            var templateInfo = TemplateInfo.CreateLocal(item.Kind(), item.SubKind(), item.Path());
            templateList.Add(templateInfo);
        }
    }

    // ReSharper disable TooManyArguments
    private void CreateValidServerDefaultTemplate(string vaultGuid, IULB_ItemRevision itemRevision,
        // ReSharper restore TooManyArguments
        IDefaultTemplateInfo templateInfo, IInterfaces templateList)
    {
        // Names, identifiers, lifecycle state, folder, description and note all come from the
        // resolved revision; the display name is requested twice, with the flag set and then
        // cleared.
        var template = TemplateInfo.CreateServer(
            templateInfo.Kind(),
            templateInfo.SubKind(),
            DXP.Utils.GetRevisionDisplayName(itemRevision, true),
            DXP.Utils.GetRevisionDisplayName(itemRevision, false),
            vaultGuid,
            itemRevision.GetItemGUID(),
            itemRevision.GetItemHRID(),
            itemRevision.GetGUID(),
            itemRevision.GetHRID(),
            itemRevision.GetLifeCycleStateGUID(),
            itemRevision.GetFolderGUID(),
            itemRevision.GetDescription(),
            DXP.Utils.GetRevisionNote(itemRevision));
        templateList.Add(template);
    }

    // ReSharper disable TooManyArguments
    private void CreateInvalidServerDefaultTemplate(string vaultGuid, IDefaultTemplateInfo templateInfo,
        // ReSharper restore TooManyArguments
        IInterfaces templateList)
    {
        // Keeps the item GUID from the stored link so the entry still points at the item, with
        // placeholder names and empty revision fields.
        var template = TemplateInfo.CreateServer(
            templateInfo.Kind(),
            templateInfo.SubKind(),
            Unknown,
            Unknown,
            vaultGuid,
            templateInfo.ItemGuid(),
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty);
        templateList.Add(template);
    }

    private Dictionary<string, List<DefaultTemplateInfo>> GroupServerDefaultTemplateListByServer(
        List<DefaultTemplateInfo> templateInfoList)
    {
        // Keys compare ignoring case; paths that do not parse as vault item links are left out of
        // every group.
        var groupedTemplateInfoList = new Dictionary<string, List<DefaultTemplateInfo>>(StringComparer.OrdinalIgnoreCase);
        foreach (var item in templateInfoList)
        {
            if (TryToParseVaultItemLink(item.Path(), out var groupId, out _))
            {
                if (!groupedTemplateInfoList.TryGetValue(groupId, out var groupedList))
                {
                    groupedList = new List<DefaultTemplateInfo>();
                    groupedTemplateInfoList.Add(groupId, groupedList);
                }

                groupedList.Add(item);
            }
        }

        return groupedTemplateInfoList;
    }

    private void HandleGetVaultItemsCallback(object result)
    {
        // Results not in the pending list, such as those arriving after ClearVaultAsyncResultList
        // cancelled them, are ignored; removing first also means each result is handled once.
        if (result is not IULB_ItemsResult itemsResult || !vaultAsyncResultList.Remove(itemsResult)) return;

        var context = itemsResult.GetContext();
        if (context == null) return;

        var asyncResult = context.GetParameterIntf(ParameterNameTemplatesAsyncResult) as ITemplatesAsyncResult;
        var defaultTemplateInfoList = context.GetParameterIntf(ParameterNameDefaultTemplateInfoList) as IInterfaces;
        // Templates are added straight into the list held by the shared async result.
        CreateServerDefaultTemplateList(itemsResult, defaultTemplateInfoList, asyncResult.TemplateList());

        // Success is reported only after the last pending vault query has answered.
        if (!vaultAsyncResultList.Any())
        {
            SetServerTemplatesAsyncResultSuccessAndClear(asyncResult as TemplatesAsyncResult);
        }
    }

    private void ClearVaultAsyncResultList()
    {
        // Cancels the callback of every pending query before dropping it, so late answers are not
        // processed.
        vaultAsyncResultList.ForEach(i => i.CancelCallback());
        vaultAsyncResultList.Clear();
    }

    private void SetServerTemplatesAsyncResultSuccessAndClear(TemplatesAsyncResult asyncResult)
    {
        // Clearing in finally keeps the pending list empty even if SetSuccess throws.
        try
        {
            asyncResult.SetSuccess();
        }
        finally
        {
            ClearVaultAsyncResultList();
        }
    }

    private void CreateServerDefaultTemplateList(IULB_ItemsResult itemsResult,
        IInterfaces defaultTemplateInfoList, IInterfaces templateList)
    {
        // Each entry of the request yields one template. A failed query marks all entries invalid,
        // and a successful one marks invalid each item that is missing or has no revisions.
        for (var n = 0; n < defaultTemplateInfoList.GetCount(); n++)
        {
            if (defaultTemplateInfoList.GetItem(n) is not IDefaultTemplateInfo templateInfo) continue;
            if (itemsResult.GetResult().GetSuccess())
            {
                var item = itemsResult.GetItemByGUID(templateInfo.ItemGuid());
                var revisions = item?.GetRevisions()?.GetEnumerable<IULB_ItemRevision>().ToList();
                // The first revision in the returned collection is the one used.
                var revision = revisions is { Count: > 0 } ? revisions[0] : null;
                if (revision != null)
                {
                    CreateValidServerDefaultTemplate(itemsResult.VaultGUID(), revision, templateInfo, templateList);
                }
                else
                {
                    CreateInvalidServerDefaultTemplate(itemsResult.VaultGUID(), templateInfo, templateList);
                }
            }
            else
            {
                CreateInvalidServerDefaultTemplate(itemsResult.VaultGUID(), templateInfo, templateList);
            }
        }
    }

    /// <summary>
    /// Vault queries still awaited; an empty list after a removal signals that server filling is
    /// complete.
    /// </summary>
    private List<IULB_ItemsResult> vaultAsyncResultList = new List<IULB_ItemsResult>();
}
