using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Edp.Classes.Utils;
using Melnotro.TemplateManager.Common;
using Melnotro.TemplateManager.Common.Interfaces;
using Melnotro.TemplateManager.DataInfo;
using RT_Workspace;
using Rt_EDMS;
using static Melnotro.TemplateManager.Common.Utils;

namespace Melnotro.TemplateManager.DataProviders;

/// <summary>
/// The server side of the default templates, written from their callers: the stored server
/// defaults resolved against their vaults (one request per vault, completed in
/// HandleGetVaultItemsCallback), and a default chosen from the vault's released items.
/// </summary>
public partial class DataProviderDefaultTemplate
{
    private ITemplatesAsyncResult AsyncFillServerDefaultTemplateList(List<DefaultTemplateInfo> serverTemplateInfoList,
        List<ITemplateInfo> templateList, Action<ITemplatesAsyncResult> callback)
    {
        var asyncResult = new TemplatesAsyncResult(callback);
        templateList.ForEach(i => asyncResult.TemplateList().Add(i));

        // A new request replaces the pending ones.
        ClearVaultAsyncResultList();

        foreach (var group in GroupServerDefaultTemplateListByServer(serverTemplateInfoList))
        {
            var vault = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(group.Key);
            if (vault == null)
            {
                // A default of a vault that is not installed is still listed, as unknown.
                group.Value.ForEach(i => CreateInvalidServerDefaultTemplate(group.Key, i, asyncResult.TemplateList()));
                continue;
            }

            var defaultTemplateInfoList = new DXP.ADInterfaces();
            group.Value.ForEach(i => defaultTemplateInfoList.Add(i));
            var context = vault.CreateAsyncContext();
            context.SetParameterIntf(ParameterNameTemplatesAsyncResult, asyncResult);
            context.SetParameterIntf(ParameterNameDefaultTemplateInfoList, defaultTemplateInfoList);
            var itemGuids = string.Join("|", group.Value.Select(i => i.ItemGuid()).Where(i => !string.IsNullOrEmpty(i)));
            var itemsResult = vault.GetItemsWithLatestRevisionByItemGUIDs(itemGuids, default(TEDMS_VaultFlags),
                new AsyncCallbackDxp(HandleGetVaultItemsCallback), context);
            if (itemsResult == null)
            {
                continue;
            }

            vaultAsyncResultList.Add(itemsResult);
            // A request answered before it was listed is handled here.
            if (itemsResult.IsDone())
            {
                HandleGetVaultItemsCallback(itemsResult);
            }
        }

        if (!vaultAsyncResultList.Any() && !asyncResult.IsDone())
        {
            SetServerTemplatesAsyncResultSuccessAndClear(asyncResult);
        }

        return asyncResult;
    }

    /// <summary>
    /// The server template the user picks among the released items of the kind's content type,
    /// starting at the current default; null when cancelled or the revision cannot be read.
    /// </summary>
    public ITemplateInfo ChooseDefaultTemplateFromServer(TTemplateKind kind, string currentVauldGuid, string currentItemGuid)
    {
        string vaultGuid = currentVauldGuid ?? string.Empty;
        string itemGuid = currentItemGuid ?? string.Empty;
        string revisionGuid = string.Empty;
        if (!new VaultHelperService().ChooseRevision(ref vaultGuid, ref itemGuid, ref revisionGuid, GetContentTypeGuidByTemplateKind(kind))
            || string.IsNullOrEmpty(revisionGuid))
        {
            return null;
        }

        var vault = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(vaultGuid);
        var revision = vault?.GetItemRevisionsByGUID(revisionGuid, default(TEDMS_VaultFlags), null, null)?.GetFirstItemRevision();
        if (revision == null)
        {
            return null;
        }

        return TemplateInfo.CreateServer(kind, string.Empty,
            DXP.Utils.GetRevisionDisplayName(revision, true), DXP.Utils.GetRevisionDisplayName(revision, false),
            vaultGuid, revision.GetItemGUID(), revision.GetItemHRID(), revision.GetGUID(), revision.GetHRID(),
            revision.GetLifeCycleStateGUID(), revision.GetFolderGUID(), revision.GetDescription(), DXP.Utils.GetRevisionNote(revision));
    }
}
