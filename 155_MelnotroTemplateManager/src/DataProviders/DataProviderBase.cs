/*
 * Base for per-kind template providers that add local and server templates to a shared list and
 * can fetch server template files in the background. FillTemplateList and InvalidateCache dispatch
 * by source to virtual hooks that subclasses override. Protected helpers read configuration items,
 * resolve their revisions in one batch and turn them into server TemplateInfo entries. Downloads
 * come from a revision queue with up to four requests in flight, and each completion callback
 * loads a template's parameters before starting the next queued download.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes.Utils;
using Melnotro.TemplateManager.Common;
using Melnotro.TemplateManager.DataInfo;
using RT_CommonInterfaces;
using RT_Workspace;
using Rt_EDMS;
using rt_basic;

namespace Melnotro.TemplateManager.DataProviders;

public abstract class DataProviderBase
{
	private const int DownloadTemplatesThreadCount = 4;

	/// <summary>
	/// FIFO queue of revisions awaiting download, always consumed from index 0. It keeps its
	/// contents across AsyncDownloadServerTemplateList calls until it is emptied or cleared.
	/// </summary>
	private readonly List<IULB_ItemRevision> revisionListToDownload = new List<IULB_ItemRevision>();

	/// <summary>
	/// Results of downloads still in flight, which callbacks check before chaining the next
	/// download; null before the first start and after cancellation.
	/// </summary>
	private IEDM_AsyncResultList downloadServerTemplateTaskList;

	public abstract TTemplateKind Kind { get; }

	public abstract string ContentTypeGuid { get; }

	/// <summary>
	/// Null or empty makes FillLocalTemplateList add nothing for this kind.
	/// </summary>
	protected virtual string[] FileTemplateExtensions => null;

	public virtual bool IsSupportedGetServerTemplatesForEditing => true;

	protected virtual void FillLocalTemplateList(bool forceRefresh, IInterfaces list)
	{
		string[] fileTemplateExtensions = FileTemplateExtensions;
		if (fileTemplateExtensions == null || !fileTemplateExtensions.Any())
		{
			return;
		}
		// Every kind scans the folder from GetTemplatePath_Sch; a missing workspace or preferences
		// object yields null here.
		string templatePath_Sch = EDP.GlobalVars.EDPWorkspace?.DM_Preferences()?.GetTemplatePath_Sch();
		if (!Common.Utils.IsValidDirectoryPath(templatePath_Sch))
		{
			return;
		}
		// A GetFiles pattern such as "*.ext" can also match longer extensions that begin the same
		// way, so the EndsWith filter keeps only exact, case-insensitive extension matches. Each
		// file becomes a local TemplateInfo holding the path GetFiles returned.
		fileTemplateExtensions.SelectMany((string i) => Directory.GetFiles(templatePath_Sch, "*" + i).Where((string j) => j.EndsWith(i, StringComparison.OrdinalIgnoreCase))).ToList()
			.ForEach(delegate(string i)
			{
				list.Add(TemplateInfo.CreateLocal(Kind, string.Empty, i, string.Empty));
			});
	}

	protected virtual void FillServerTemplateList(bool forceRefresh, IInterfaces list)
	{
	}

	protected string GetOptionValue(string serverName, string sectionName, string optionName, string defaultValue = null)
	{
		return DXP.Utils.ServerOptionsReader(serverName, false).ReadString(sectionName, optionName, defaultValue);
	}

	protected List<IEDMS_ConfigurationItem> GetServerConfigurationItemList(TConfigItemType itemType)
	{
		// Null when no server manager is logged in, it has no config manager, or the item list is
		// missing.
		return Common.Utils.GetLoggedinDXPServerManager()?.GetConfigManager()?.ConfigurationItemList(itemType)?.GetEnumerable<IEDMS_ConfigurationItem>().ToList();
	}

	protected List<IEDMS_ConfigurationItem> GetServerConfigurationItemListWithRevisions(TConfigItemType itemType, IEDMS_Vault vault)
	{
		List<IEDMS_ConfigurationItem> serverConfigurationItemList = GetServerConfigurationItemList(itemType);
		if (serverConfigurationItemList == null || serverConfigurationItemList.Count == 0)
		{
			return serverConfigurationItemList;
		}
		// Only items with a revision GUID but no attached revision need resolving. For example,
		// GUIDs "b", "A" and "a" become "b" and "A" after the case-insensitive Distinct, then sort
		// to "A" and "b", giving the query string "A|b".
		List<string> list = serverConfigurationItemList
			.Where((IEDMS_ConfigurationItem i) => i.ItemRevision() == null && !string.IsNullOrEmpty(i.RevisionGUID()))
			.Select((IEDMS_ConfigurationItem i) => i.RevisionGUID())
			.Distinct(StringComparer.OrdinalIgnoreCase)
			.OrderBy((string i) => i)
			.ToList();
		if (!list.Any())
		{
			return serverConfigurationItemList;
		}
		string revisionGUIDs = string.Join("|", list);
		// One vault request resolves every missing revision; on failure the list comes back with
		// those items still lacking revisions.
		IULB_ItemRevisionsResult itemRevisionsByGUID = vault.GetItemRevisionsByGUID(revisionGUIDs, new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]), null, null);
		if (!itemRevisionsByGUID.GetResult().GetSuccess())
		{
			return serverConfigurationItemList;
		}
		// Each returned revision is attached to the first item whose revision GUID matches
		// case-insensitively; the list is changed in place and also returned.
		foreach (IULB_ItemRevision item in itemRevisionsByGUID.GetItemRevisions().GetEnumerable<IULB_ItemRevision>().ToList())
		{
			serverConfigurationItemList.FirstOrDefault((IEDMS_ConfigurationItem i) => string.Equals(i.RevisionGUID(), item.GetGUID(), StringComparison.OrdinalIgnoreCase))?.SetItemRevision(item);
		}
		return serverConfigurationItemList;
	}

	protected void InvalidateServerConfigurationItemList(TConfigItemType itemType)
	{
		Common.Utils.GetLoggedinDXPServerManager()?.GetConfigManager()?.ConfigurationInvalidateItems(itemType);
	}

	/// <summary>
	/// Lists the logged-in vault's active revisions of the content type that are applicable to it
	/// (the server templates of the kinds the configuration does not hold), asking the vault itself
	/// when forced.
	/// </summary>
	protected void FillServerTemplateListFromSearch(string contentTypeGuid, TTemplateKind kind, bool forceRefresh, IInterfaces list)
	{
		IEDMS_Vault loggedinVault = Common.Utils.GetLoggedinVault();
		if (loggedinVault == null)
		{
			return;
		}
		TEDMS_VaultFlags flags = forceRefresh ? new TEDMS_VaultFlags(new[] { TEDMS_VaultFlag.edmsWait, TEDMS_VaultFlag.edmsForceRefresh }) : new TEDMS_VaultFlags(new[] { TEDMS_VaultFlag.edmsWait });
		IULB_ItemsResult itemsResult = loggedinVault.GetItemsByContentTypes(contentTypeGuid, flags, null, null);
		// Any missing or failed result leaves the list unchanged.
		if (itemsResult?.GetResult() == null || !itemsResult.GetResult().GetSuccess() || itemsResult.GetItemRevisions() == null)
		{
			return;
		}
		foreach (IULB_ItemRevision revision in itemsResult.GetItemRevisions().GetEnumerable<IULB_ItemRevision>().Where((IULB_ItemRevision i) => i.GetIsActive() && Common.Utils.IsApplicableRevision(loggedinVault, i)))
		{
			list.Add(TemplateInfo.CreateServer(kind, string.Empty, DXP.Utils.GetRevisionDisplayName(revision, true), DXP.Utils.GetRevisionDisplayName(revision, false), loggedinVault.GetVaultGUID(), revision.GetItemGUID(), revision.GetItemHRID(), revision.GetGUID(), revision.GetHRID(), revision.GetLifeCycleStateGUID(), revision.GetFolderGUID(), revision.GetDescription(), DXP.Utils.GetRevisionNote(revision)));
		}
	}

	protected void FillServerTemplateListFromConfiguration(TConfigItemType itemType, TTemplateKind kind, bool forceRefresh, IInterfaces list)
	{
		IEDMS_Vault loggedinVault = Common.Utils.GetLoggedinVault();
		if (loggedinVault != null)
		{
			// Forcing drops the configuration manager's item list of this type before it is read
			// again.
			if (forceRefresh)
			{
				InvalidateServerConfigurationItemList(itemType);
			}
			// Items are kept only when their resolved revision is applicable to the logged-in
			// vault; a null item list ends the method without adding anything.
			List<IEDMS_ConfigurationItem> applicableItems = GetServerConfigurationItemListWithRevisions(itemType, loggedinVault)?.Where((IEDMS_ConfigurationItem i) => Common.Utils.IsApplicableRevision(loggedinVault, i.ItemRevision())).ToList();
			if (applicableItems == null)
			{
				return;
			}
			{
				foreach (IEDMS_ConfigurationItem item in applicableItems)
				{
					IULB_ItemRevision revision = item.ItemRevision();
					// Revision GUID, HRID and description come from the configuration item and the
					// other fields from its revision; isApplicable is true because of the filter
					// above.
					TemplateInfo serverTemplate = TemplateInfo.CreateServer(kind, string.Empty, DXP.Utils.GetRevisionDisplayName(revision, true), DXP.Utils.GetRevisionDisplayName(revision, false), loggedinVault.GetVaultGUID(), revision.GetItemGUID(), revision.GetItemHRID(), item.RevisionGUID(), item.RevisionHRID(), revision.GetLifeCycleStateGUID(), revision.GetFolderGUID(), item.Description(), DXP.Utils.GetRevisionNote(revision), "", isApplicable: true, "");
					list.Add(serverTemplate);
				}
				return;
			}
		}
	}

	protected void AsyncDownloadServerTemplateList(List<IULB_ItemRevision> revisionList)
	{
		if (revisionList == null)
		{
			return;
		}
		IEDMS_Vault loggedinVault = Common.Utils.GetLoggedinVault();
		if (loggedinVault == null)
		{
			return;
		}
		loggedinVault.GetVaultGUID();
		if (EDP.Utils.GetEDMS_VaultFileCache() == null)
		{
			return;
		}
		// Only revisions that have a GUID, are active and have a non-zero release date are queued.
		IEnumerable<IULB_ItemRevision> enumerable = revisionList.Where((IULB_ItemRevision revision) => !string.IsNullOrEmpty(revision.GetGUID()) && revision.GetIsActive() && revision.GetReleaseDate() != 0.0);
		if (!enumerable.Any())
		{
			return;
		}
		// New revisions go behind any still queued, and a fresh result list replaces the previous
		// one.
		revisionListToDownload.AddRange(enumerable);
		downloadServerTemplateTaskList = loggedinVault.CreateAsyncResultList();
		// Each call starts at most one download, so at most four begin here, and fewer when the
		// queue runs out.
		for (int i = 0; i < 4; i++)
		{
			AsyncDownloadNextServerTemplate();
		}
	}

	protected void StopDownloadServerTemplateList()
	{
		CancelDownloadServerTemplateTaskList();
		// Clearing the queue drops revisions not yet started; the cancel helper has already set
		// the task list to null.
		revisionListToDownload.Clear();
	}

	protected virtual void InvalidateServerCache()
	{
	}

	protected virtual void InvalidateLocalCache()
	{
	}

	public virtual bool InvalidateByItemGUIDs(string[] itemGUID)
	{
		return false;
	}

	public virtual void HandleConnectToServer()
	{
	}

	public virtual void HandleDisconnectFromServer()
	{
	}

	public virtual void HandleReleaseCommited(string contentTypeGUID)
	{
	}

	public void FillTemplateList(TTemplateSource source, bool forceRefresh, IInterfaces list)
	{
		// tsAny adds local templates before server ones; any other source value adds nothing.
		switch (source)
		{
		case TTemplateSource.tsAny:
			FillLocalTemplateList(forceRefresh, list);
			FillServerTemplateList(forceRefresh, list);
			break;
		case TTemplateSource.tsLocal:
			FillLocalTemplateList(forceRefresh, list);
			break;
		case TTemplateSource.tsServer:
			FillServerTemplateList(forceRefresh, list);
			break;
		}
	}

	public void InvalidateCache(TTemplateSource source)
	{
		// For tsAny the server cache is invalidated before the local one; other values do nothing.
		switch (source)
		{
		case TTemplateSource.tsAny:
			InvalidateServerCache();
			InvalidateLocalCache();
			break;
		case TTemplateSource.tsServer:
			InvalidateServerCache();
			break;
		case TTemplateSource.tsLocal:
			InvalidateLocalCache();
			break;
		}
	}

	/// <summary>
	/// Takes revisions from the front of the queue until one yields a pending result, which is then
	/// tracked. A null result (no vault, no file cache, or already finished) drops that revision
	/// and moves to the next one.
	/// </summary>
	private void AsyncDownloadNextServerTemplate()
	{
		IEDM_AsyncFileResult iEDM_AsyncFileResult;
		do
		{
			if (!revisionListToDownload.Any())
			{
				return;
			}
			IULB_ItemRevision iULB_ItemRevision = revisionListToDownload[0];
			revisionListToDownload.Remove(iULB_ItemRevision);
			iEDM_AsyncFileResult = AsyncDownloadServerTemplate(iULB_ItemRevision);
		}
		while (iEDM_AsyncFileResult == null);
		downloadServerTemplateTaskList.Add(iEDM_AsyncFileResult);
	}

	private IEDM_AsyncFileResult AsyncDownloadServerTemplate(IULB_ItemRevision revision)
	{
		IEDMS_Vault loggedinVault = Common.Utils.GetLoggedinVault();
		if (loggedinVault == null)
		{
			return null;
		}
		IEDMS_VaultFileCache eDMS_VaultFileCache = EDP.Utils.GetEDMS_VaultFileCache();
		if (eDMS_VaultFileCache == null)
		{
			return null;
		}
		string gUID = revision.GetGUID();
		TEDMS_VaultFlags eDMS_VaultFlags = default(TEDMS_VaultFlags);
		AsyncCallbackDxp callback = new AsyncCallbackDxp(HandleDownloadServerTemplateCallback);
		IEDM_AsyncContext iEDM_AsyncContext = loggedinVault.CreateAsyncContext();
		// The revision GUID travels in the context so the completion handler can look the template
		// up again.
		iEDM_AsyncContext.SetParameter("RevisionGUID", gUID);
		IEDM_AsyncFileResult iEDM_AsyncFileResult = eDMS_VaultFileCache.GetCachedFilesForItemRevision(loggedinVault, gUID, eDMS_VaultFlags, callback, iEDM_AsyncContext);
		// An already-finished result returns null, so the caller does not track it and goes on to
		// the next revision.
		if (!iEDM_AsyncFileResult.IsDone())
		{
			return iEDM_AsyncFileResult;
		}
		return null;
	}

	private void HandleDownloadServerTemplateCallback(object result)
	{
		if (!(result is IEDM_AsyncFileResult iEDM_AsyncFileResult))
		{
			return;
		}
		// Parameters load for any file result, but only a tracked result frees a slot and starts
		// the next queued download.
		LoadTemplateParametersFromAsyncFileResult(iEDM_AsyncFileResult);
		if (!downloadServerTemplateTaskList.ContainsResult(iEDM_AsyncFileResult))
		{
			return;
		}
		downloadServerTemplateTaskList.Remove(iEDM_AsyncFileResult);
		AsyncDownloadNextServerTemplate();
	}

	private void CancelDownloadServerTemplateTaskList()
	{
		if (downloadServerTemplateTaskList != null)
		{
			try
			{
				downloadServerTemplateTaskList.CancelAllCallbacks();
			}
			finally
			{
				downloadServerTemplateTaskList = null;
			}
		}
	}

	/// <summary>
	/// The base returns null, which makes parameter loading do nothing; only an override that finds
	/// templates lets files be read.
	/// </summary>
	protected virtual ITemplateInfo FindTemplateByRevisionGUID(string vaultGUID, string revisionGUID)
	{
		return null;
	}

	protected void LoadTemplateParametersFromAsyncFileResult(IEDM_AsyncFileResult asyncFileResult)
	{
		// Needs a successful file result and a context that carries the RevisionGUID set when the
		// download started.
		if (asyncFileResult?.GetResult() is IEDM_FileResult iEDM_FileResult && iEDM_FileResult.GetSuccess() && asyncFileResult.GetContext() is IEDM_AsyncContext iEDM_AsyncContext)
		{
			string parameter = iEDM_AsyncContext.GetParameter("RevisionGUID", string.Empty);
			if (!string.IsNullOrEmpty(parameter))
			{
				ITemplateInfo templateInfo = FindTemplateByRevisionGUID(asyncFileResult.VaultGUID(), parameter);
				if (templateInfo != null)
				{
					string fileName = templateInfo.FullFileName();
					if (!string.IsNullOrEmpty(fileName))
					{
						// The template's file name serves as the search pattern inside the
						// Released subfolder of the downloaded path, and the first match supplies
						// the parameters.
						string[] files = Directory.GetFiles(Path.Combine(iEDM_FileResult.GetFilePath(), "Released"), fileName);
						string releasedFile = files.FirstOrDefault();
						if (!string.IsNullOrEmpty(releasedFile))
						{
							templateInfo.SetParameters(EDP.GlobalVars.WorkspaceHelper.ReadTemplateParametersFromFile(releasedFile));
						}
					}
				}
			}
		}
	}
}
