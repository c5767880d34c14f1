/*
 * Loads reuse items from a vault asynchronously and assembles them into a folder tree for the
 * design reuse panel, and separately queries where-used data for an item.
 * AsyncLoadFoldersStructure starts two requests, one for items and one for life-cycle states. Each
 * result callback removes its entry from asyncResultList and may queue further requests: links
 * from blocks to models, the models those links point to, and folders plus each missing ancestor
 * folder. TryToBuildFoldersStructureAndComplete builds the tree only once no request is pending.
 * It then clears the intermediate lists and reports folderList and lifeCycleStateList through the
 * stored callback; any failed request cancels everything and reports the error instead.
 */
namespace Melnotro.DesignReuse.DataProvider.DataProviders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DesignReuse.Contracts;
    using DesignReuse.Contracts.Callbacks;
    using DesignReuse.Contracts.Enums;
    using DesignReuse.Contracts.Interfaces.Models;
    using DesignReuse.Contracts.Models;
    using Dxp.Classes;
    using Dxp.Interfaces;
    using Rt_EDMS;
    using WhereUsed;
    using WhereUsed.Interfaces;

    public partial class ServerReuseItemsDataLoader : IReuseItemsDataLoader
    {
        /// <summary>
        /// Name of the link parameter read by IsSupportedItemRevisionLink when a link has no link
        /// type GUID.
        /// </summary>
        private const string ParamNameLinkSubTypeGUID = "LinkSubTypeGUID";
        /// <summary>
        /// Backslash-separated folder names that FindDefaultReuseBlockFolder follows down from the
        /// top-level folders, one name per level.
        /// </summary>
        private const string DefaultFolderPathReuseBlocks = @"Managed Content\Design Reuse Blocks";

        /// <summary>
        /// Built once in the constructor from feature availability; when it is empty,
        /// AsyncLoadFoldersStructure reports success at once without loading anything.
        /// </summary>
        private readonly HashSet<string> reuseItemsContentTypes;
        private readonly IEDM_AsyncResultList asyncResultList;
        /// <summary>
        /// Each loaded item paired with the revision chosen by FindEffectiveItemRevision; items
        /// without such a revision are never added.
        /// </summary>
        private readonly List<Tuple<IULB_Item, IULB_ItemRevision>> itemRevisionPairList = new List<Tuple<IULB_Item, IULB_ItemRevision>>();
        /// <summary>
        /// Supported block-to-model links; NeedToShowReuseItem and GetModelsForReuseBlock both read
        /// this list, so it must be complete before the rebuild.
        /// </summary>
        private readonly List<IULB_ItemRevisionLink> itemRevisionLinkList = new List<IULB_ItemRevisionLink>();
        /// <summary>
        /// Model revisions fetched separately because they were not among the loaded items.
        /// </summary>
        private readonly List<IULB_ItemRevision> modelItemRevisionList = new List<IULB_ItemRevision>();
        /// <summary>
        /// Vault folders keyed by GUID, ignoring case, filled level by level until every ancestor
        /// is present.
        /// </summary>
        private readonly Dictionary<string, IULB_Folder> folderDictionary = new Dictionary<string, IULB_Folder>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Top-level folders of the finished tree; the same instance is handed to the callback and
        /// is cleared and refilled on the next rebuild.
        /// </summary>
        private readonly List<IReuseItemsFolder> folderList = new List<IReuseItemsFolder>();
        /// <summary>
        /// Not cleared by ClearServiceData, so it keeps the last successfully loaded states between
        /// refreshes.
        /// </summary>
        private readonly List<ILifeCycleState> lifeCycleStateList = new List<ILifeCycleState>();

        // Here we use link sub type guids for backward compatibility.
        private static readonly string[] itemsContentTypes = new[]
        {
            "CB6F2064-E317-11DF-B822-12313F0024A2",
            "CB6F2064-E317-11DF-B822-12313F0024A2",
            "16C6919C-C9B4-49F1-B756-7133C0A6963D",
        };

        /// <summary>
        /// Replaced by UpdateVaultInfo; RebuildFoldersStructure, FindEffectiveItemRevision and
        /// GetSessionIdCore read whichever vault is current.
        /// </summary>
        private IEDMS_Vault vault;
        /// <summary>
        /// Stays null when no discovery service is available, and AsyncLoadWhereUsedData then
        /// reports failure.
        /// </summary>
        private readonly WhereUsedManager whereUsedManager;
        private bool showHiddenEntities;
        /// <summary>
        /// Cleared on cancel, so results that arrive after a cancel report to no one.
        /// </summary>
        private ReuseItemsFoldersStructureLoadedCallback dataLoadedCallback;

        /// <summary>
        /// The async result list and the content-type set are built from this vault only.
        /// </summary>
        public ServerReuseItemsDataLoader(IEDMS_Vault vault)
        {
            this.vault = vault;
            this.asyncResultList = vault.CreateAsyncResultList();
            this.reuseItemsContentTypes = CreateSupportedReuseItemsContentTypes(vault);

            var discoveryServiceManager = EDP.Utils.GetDXPServerManager()?.GetDiscoveryService();
            if (discoveryServiceManager != null)
            {
                this.whereUsedManager = new WhereUsedManager(vault.GetServiceURL(), discoveryServiceManager.ProjectsServiceUrl());
            }
        }

        /// <summary>
        /// True while any queued request has not yet been removed by its callback; this count is
        /// what makes the tree get built exactly when the last pending request finishes.
        /// </summary>
        private bool RefreshInProgress => this.asyncResultList.GetResultCount() > 0;

        /// <summary>
        /// The callback is required because every later outcome, success or error, is reported only
        /// through it.
        /// </summary>
        public void AsyncLoadFoldersStructure(bool showHiddenEntities, ReuseItemsFoldersStructureLoadedCallback callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }

            if (!this.reuseItemsContentTypes.Any())
            {
                // Reports whatever folder and state lists already exist, which are empty unless an
                // earlier load filled them.
                callback(this.folderList, this.lifeCycleStateList, true, string.Empty);
                return;
            }
            
            // Cancels any earlier run first, so its late results cannot mix with this run's data
            // or reach its callback.
            this.CancelRefreshFoldersStructure();
            this.showHiddenEntities = showHiddenEntities;
            this.dataLoadedCallback = callback;
            
            AsyncLoadReuseItemList();
            AsyncLoadLifeCycleStateList();
        }
        
        public void CancelRefreshFoldersStructure()
        {
            this.asyncResultList.CancelAndClearAll();
            ClearServiceData();
            dataLoadedCallback = null;
        }

        /// <summary>
        /// Results of any other type are ignored and stay registered in the pending list.
        /// </summary>
        private void ReuseItemListLoadedCallback(object result)
        {
            if (!(result is IULB_ItemsResult itemsResult))
            {
                return;
            }

            if (!itemsResult.GetResult().GetSuccess())
            {
                CompleteWithError(itemsResult.GetResult().GetMessage());
                return;
            }

            // Removed only after the success check; on failure CompleteWithError cancels and
            // clears the whole list instead.
            this.asyncResultList.Remove(itemsResult);            

            foreach (var item in itemsResult.GetItems().GetEnumerable<IULB_Item>())
            {
                var effectiveItemRevision = FindEffectiveItemRevision(item);
                if (effectiveItemRevision == null)
                {
                    continue;
                }

                var pair = new Tuple<IULB_Item, IULB_ItemRevision>(item, effectiveItemRevision);
                this.itemRevisionPairList.Add(pair);
            }

            // No item has a released revision, so the tree is built only from whatever the
            // life-cycle request yields once it is done.
            if (!this.itemRevisionPairList.Any())
            {
                TryToBuildFoldersStructureAndComplete();
                return;
            }

            // The first list holds revisions for which IsReuseBlock is true and the second those
            // for which IsReuseModel is true; both go to the link request.
            var modelRevisionGuidsToLoadLink = this.itemRevisionPairList.Where(i => i.Item2.IsReuseBlock())
                                                                        .Select(j => j.Item2.GetGUID()).ToList();
            var blockRevisionGuidsToLoadLink = this.itemRevisionPairList.Where(i => i.Item2.IsReuseModel())
                                                                        .Select(j => j.Item2.GetGUID()).ToList();
            if (modelRevisionGuidsToLoadLink.Any() || blockRevisionGuidsToLoadLink.Any())
            {
                AsyncLoadReuseItemModelLinks(modelRevisionGuidsToLoadLink, blockRevisionGuidsToLoadLink);
            }

            // The link request above is queued before this, so even when no folders are needed the
            // build call below finds a request still pending and waits for it.
            var folderGuidsToLoad = this.itemRevisionPairList.Select(j => j.Item2.GetFolderGUID()).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (!folderGuidsToLoad.Any())
            {
                TryToBuildFoldersStructureAndComplete();
                return;
            }

            AsyncLoadFoldersInfo(folderGuidsToLoad);
        }

        /// <summary>
        /// After a successful load this replaces the whole state list, then tries to finish, which
        /// succeeds only if the item branch is also done.
        /// </summary>
        private void LifeCycleStateListLoadedCallback(object result)
        {
            if (!(result is IULB_LifeCycleStatesResult lifeCycleStatesResult))
            {
                return;
            }

            if (!lifeCycleStatesResult.GetResult().GetSuccess())
            {
                CompleteWithError(lifeCycleStatesResult.GetResult().GetMessage());
                return;
            }

            this.asyncResultList.Remove(lifeCycleStatesResult);

            lifeCycleStateList.Clear();
            foreach (var lifeCycleState in lifeCycleStatesResult.GetLifeCycleStates().GetEnumerable<IULB_LifeCycleState>())
            {
                var reuseItemsErrorStatus = new LifeCycleState(lifeCycleState);
                lifeCycleStateList.Add(reuseItemsErrorStatus);
            }

            TryToBuildFoldersStructureAndComplete();
        }

        /// <summary>
        /// Only the vault reference is replaced; the async result list, the content-type set and
        /// the WhereUsedManager made in the constructor stay as they were built.
        /// </summary>
        internal void UpdateVaultInfo(IEDMS_Vault vault)
        {
            this.vault = vault;
        }

        /// <summary>
        /// Links whose type is not supported, or that have no child revision GUID, are dropped and
        /// never reach itemRevisionLinkList.
        /// </summary>
        private void ReuseItemModelLinksLoadedCallback(object result)
        {
            if (!(result is IULB_ItemRevisionLinksResult linksResult))
            {
                return;
            }
            
            if (!linksResult.GetResult().GetSuccess())
            {
                CompleteWithError(linksResult.GetResult().GetMessage());
                return;
            }

            this.asyncResultList.Remove(linksResult);

            var modelItemRevisionGuidsToLoad = new List<string>();
            foreach (var itemRevisionLink in linksResult.GetItemRevisionLinks().GetEnumerable<IULB_ItemRevisionLink>())
            {
                if (!IsSupportedItemRevisionLink(itemRevisionLink))
                {
                    continue;
                }

                var modelRevisionGuid = itemRevisionLink.GetChildItemRevisionGUID();
                if (string.IsNullOrEmpty(modelRevisionGuid))
                {
                    continue;
                }

                this.itemRevisionLinkList.Add(itemRevisionLink);
                
                // A child revision already loaded as an item is found later in
                // itemRevisionPairList by GetModelsForReuseBlock, so it is not fetched again.
                if (!this.itemRevisionPairList.Exists(i => i.Item2.GetGUID().IsSameText(modelRevisionGuid)))
                {
                    // The list of models should be loaded, because this model item revision has not been loaded at the moment
                    modelItemRevisionGuidsToLoad.Add(modelRevisionGuid);
                }
            }

            if (modelItemRevisionGuidsToLoad.Any())
            {
                // Several blocks can share a model, so repeated GUIDs, compared without regard to
                // case, are requested once.
                modelItemRevisionGuidsToLoad = modelItemRevisionGuidsToLoad.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                AsyncLoadReuseBlockModels(modelItemRevisionGuidsToLoad);
            }
            else
            {
                // We have already loaded all item revisions for relation links.
                // So we can try to build folder structure.
                TryToBuildFoldersStructureAndComplete();
            }
        }

        /// <summary>
        /// Called once per folder level. For example, an item in folder C with parent B under root
        /// A: the first call stores C and requests B, the next stores B and requests A, and A has
        /// no parent, so the build is tried.
        /// </summary>
        private void FoldersLoadedCallback(object result)
        {
            if (!(result is IULB_FoldersResult foldersResult))
            {
                return;
            }

            if (!foldersResult.GetResult().GetSuccess())
            {
                CompleteWithError(foldersResult.GetResult().GetMessage());
                return;
            }

            this.asyncResultList.Remove(foldersResult);
            
            var parentFolderGuids = new List<string>();
            foreach (var folder in foldersResult.GetFolders().GetEnumerable<IULB_Folder>())
            {
                // The first folder stored for a GUID is kept; a later copy is ignored.
                if (!this.folderDictionary.ContainsKey(folder.GetGUID()))
                {
                    this.folderDictionary.Add(folder.GetGUID(), folder);
                }

                var parentFolderGuid = folder.GetParentFolderGUID();
                if (!string.IsNullOrEmpty(parentFolderGuid) &&
                    !parentFolderGuids.Contains(parentFolderGuid, StringComparer.OrdinalIgnoreCase))
                {
                    parentFolderGuids.Add(parentFolderGuid);
                }
            }
            
            // Parents already stored are not requested again, which ends the upward walk once it
            // reaches known folders or a root.
            parentFolderGuids = parentFolderGuids.Where(i => !this.folderDictionary.ContainsKey(i)).ToList();
            if (parentFolderGuids.Any())
            {
                AsyncLoadFoldersInfo(parentFolderGuids);
            }
            else
            {
                TryToBuildFoldersStructureAndComplete();
            }
        }

        /// <summary>
        /// Every returned revision is kept as a candidate model; GetModelsForReuseBlock matches
        /// them to links by GUID.
        /// </summary>
        private void ReuseBlockModelsLoadedCallback(object result)
        {
            if (!(result is IULB_ItemRevisionsResult itemRevisionsResult))
            {
                return;
            }

            if (!itemRevisionsResult.GetResult().GetSuccess())
            {
                CompleteWithError(itemRevisionsResult.GetResult().GetMessage());
                return;
            }

            this.asyncResultList.Remove(itemRevisionsResult);

            foreach (var itemRevision in itemRevisionsResult.GetItemRevisions().GetEnumerable<IULB_ItemRevision>())
            {
                this.modelItemRevisionList.Add(itemRevision);
            }

            TryToBuildFoldersStructureAndComplete();
        }

        /// <summary>
        /// Clears pending requests and intermediate data, then reports failure with null lists; the
        /// stored callback stays set.
        /// </summary>
        private void CompleteWithError(string errorMessage)
        {
            this.asyncResultList.CancelAndClearAll();
            ClearServiceData();
            this.dataLoadedCallback?.Invoke(null, null, false, errorMessage);
        }

        /// <summary>
        /// Only the intermediate data is cleared; folderList and lifeCycleStateList survive,
        /// because they are the results handed to the callback.
        /// </summary>
        private void ClearServiceData()
        {
            this.itemRevisionPairList.Clear();
            this.itemRevisionLinkList.Clear();
            this.modelItemRevisionList.Clear();
            this.folderDictionary.Clear();
        }

        /// <summary>
        /// Each callback calls this; all calls but the one made after the last pending result
        /// return here without doing anything.
        /// </summary>
        private void TryToBuildFoldersStructureAndComplete()
        {            
            if (this.RefreshInProgress)
            {
                return;
            }
            
            // The intermediate lists are read here and cleared right after, so the rebuild must
            // finish before ClearServiceData runs.
            RebuildFoldersStructure();
            ClearServiceData();
            this.dataLoadedCallback?.Invoke(this.folderList, this.lifeCycleStateList, true, string.Empty);
        }
        
        private void RebuildFoldersStructure()
        {
            this.folderList.Clear();
            try
            {
                var folderListInternal = new Dictionary<string, IReuseItemsFolder>(StringComparer.OrdinalIgnoreCase);

                var vaultGuid = this.vault.GetVaultGUID();
                foreach (var itemRevisionPair in this.itemRevisionPairList)
                {
                    if (NeedToShowReuseItem(itemRevisionPair.Item2))
                    {
                        var lifeCycleState = GetLifeCycleStateByGuid(itemRevisionPair.Item2.GetLifeCycleStateGUID());

                        // An item whose life-cycle state was not loaded is dropped; a hidden state
                        // drops the item unless hidden entities were requested.
                        if (lifeCycleState is null || !this.showHiddenEntities && lifeCycleState.IsHidden)
                        {
                            continue;
                        }

                        var folderGuid = itemRevisionPair.Item2.GetFolderGUID();
                        // Returns null when the item's folder or any of its ancestors was not
                        // loaded; such items are left out of the tree.
                        var folder = FindOrCreateServerFolder(folderGuid, folderListInternal, this.folderDictionary, true, out var isNewFolder, out var parentFolderGuid);
                        if (folder != null)
                        {
                            IReuseItem reuseItem;
                            if (itemRevisionPair.Item2.IsReuseModel())
                            {
                                reuseItem = ReuseItemFactory.CreateManagedSnippet(itemRevisionPair.Item1, itemRevisionPair.Item2, lifeCycleState, vaultGuid);
                            }
                            else if (itemRevisionPair.Item2.IsReuseBlock())
                            {
                                var modelSnippets = GetModelsForReuseBlock(itemRevisionPair.Item2.GetGUID(), vaultGuid);
                                reuseItem = ReuseItemFactory.CreateReuseBlock(itemRevisionPair.Item1, itemRevisionPair.Item2, lifeCycleState, vaultGuid, modelSnippets);
                            }
                            else
                            {
                                continue;
                            }

                            folder.ReuseItems.Add(reuseItem);

                            // Climbs while each folder is newly created. Example: a first item in
                            // C (C under B, B under A) creates C, then B with C added, then A with
                            // B added; A has no parent, so it stays new and becomes a top-level
                            // folder. A later item in B finds B already existing and does not
                            // climb.
                            while (isNewFolder && !string.IsNullOrEmpty(parentFolderGuid))
                            {
                                var childFolder = folder;
                                folderGuid = parentFolderGuid;

                                // The hierarchy was already checked for the first folder, so each
                                // ancestor is known to be in the dictionary and is not null here.
                                folder = FindOrCreateServerFolder(folderGuid, folderListInternal, this.folderDictionary, false, out isNewFolder, out parentFolderGuid);
                                folder.SubFolders.Add(childFolder);
                            }

                            // Still new at this point only when the climb ended at a root, since
                            // reaching an existing folder leaves isNewFolder false.
                            if (isNewFolder)
                            {
                                this.folderList.Add(folder);
                            }
                        }
                    }
                }
                
                //Mark the default folder by setting IsDefault property
                MarkDefaultFolder(this.folderList);
            }
            catch
            {
                // A partly built tree is discarded before the exception is rethrown, so callers
                // never see half a structure.
                this.folderList.Clear();
                throw;
            }
        }
        
        /// <summary>
        /// Skips revisions in a planned state and those with a release date of zero or less, then
        /// takes the one with the largest release date; returns null when none is left.
        /// </summary>
        private IULB_ItemRevision FindEffectiveItemRevision(IULB_Item item)
        {
            return item.GetRevisions().GetEnumerable<IULB_ItemRevision>().Where(r => !RT_EDMSUtils.ItemRevisionInPlannedState(this.vault, r) && r.GetReleaseDate() > 0.0).OrderByDescending(r => r.GetReleaseDate()).FirstOrDefault();
        }

        /// <summary>
        /// Models linked from a reuse block appear only inside that block, not as items of their
        /// own; any type not handled below is hidden.
        /// </summary>
        private bool NeedToShowReuseItem(IULB_ItemRevision itemRevision) 
        {
            if (itemRevision.IsReuseBlock())
            {
                return true;
            }
            if (itemRevision.IsManagedSheet())
            {
                // Show Managed Sheet only if
                // - DesignReuse2 or ModernDesignReusePanel feature flag is enabled, and
                // - The model is not linked with any reuse block
                return (Utils.IsDesignReuse2Enabled() || Utils.IsModernDesignReusePanelEnabled()) && !IsReuseBlockModel(itemRevision.GetGUID());
            } 
            if (itemRevision.IsSnippet())
            {
                return !IsReuseBlockModel(itemRevision.GetGUID());
            }

            return false;
        }

        /// <summary>
        /// Folders are created fresh on every rebuild, so at most one folder per tree carries
        /// IsDefault.
        /// </summary>
        private void MarkDefaultFolder(List<IReuseItemsFolder> folderList)
        {
            //First, try to find a Reuse Block folder by default path
            //Otherwise, try find a first available Reuse Block folder with content
            //It may not be able to find any default folder.
            var defaultFolder = FindDefaultReuseBlockFolder(folderList)
                             ?? FindFirstReuseBlockFolder(folderList, true)
                             ?? FindFirstReuseBlockFolder(folderList, false);

            if (defaultFolder != null)
            {
                defaultFolder.IsDefault = true;
            }
        }

        /// <summary>
        /// Searches each list fully before descending, then descends into subfolders in order. A
        /// match among the top-level folders therefore wins over any deeper one, but a deep match
        /// under an early folder wins over a shallower match under a later one.
        /// </summary>
        private IReuseItemsFolder FindFirstReuseBlockFolder(List<IReuseItemsFolder> folderList, bool withContent)
        {
            var folder = folderList.FirstOrDefault(f => f.FolderType == FolderType.ReuseBlock && 
                                                        (!withContent || f.ReuseItems.Any(ri => ri.ItemType == TreeItemType.ReuseBlock)));
            
            if (folder != null)
            {
                return folder;
            }
            
            foreach (var subFolder in folderList)
            {
                folder = FindFirstReuseBlockFolder(subFolder.SubFolders, withContent);
                if (folder != null)
                {
                    return folder;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Matches each path segment by folder name only; the folder type is not checked, so
        /// whatever folder sits at the path is chosen.
        /// </summary>
        private IReuseItemsFolder FindDefaultReuseBlockFolder(List<IReuseItemsFolder> folderList)
        {
            if (string.IsNullOrEmpty(DefaultFolderPathReuseBlocks))
            {
                return null;
            }

            IReuseItemsFolder defaultFolder = null;

            var pathItems = DefaultFolderPathReuseBlocks.Split('\\');
            for (int i = 0; i < pathItems.Length; i++)
            {
                var folderName = pathItems[i];
                defaultFolder = defaultFolder == null 
                               ? folderList.FirstOrDefault(item => item.Name.IsSameText(folderName))
                               : defaultFolder.SubFolders.FirstOrDefault(item => item.Name.IsSameText(folderName));
                if (defaultFolder == null)
                {
                    return null;
                }
            }

            return defaultFolder;
        }
        
        /// <summary>
        /// When the folder already exists it is returned with isNewFolder false and a null parent
        /// GUID, which ends the caller's climb. When it is new, it is registered so later items in
        /// the same folder reuse it.
        /// </summary>
        private IReuseItemsFolder FindOrCreateServerFolder(string serverFolderGuid, Dictionary<string, IReuseItemsFolder> serverFolderDictionary, Dictionary<string, IULB_Folder> vaultFolderDictionary, bool checkHierarchy, out bool isNewFolder, out string parentFolderGuid)
        {
            isNewFolder = false;
            parentFolderGuid = null;

            if (serverFolderDictionary.TryGetValue(serverFolderGuid, out var folder))
            {
                return folder;
            }

            if (!vaultFolderDictionary.TryGetValue(serverFolderGuid, out var vaultFolder))
            {
                return null;
            }

            parentFolderGuid = vaultFolder.GetParentFolderGUID();
            if (checkHierarchy && !this.IsAllHierarchyAvailable(vaultFolderDictionary, parentFolderGuid))
            {
                return null;
            }

            // Created and modified dates are stored as OLE Automation values and converted with
            // DateTime.FromOADate; folders without a parent get an empty second argument.
            folder = new ReuseItemsFolder(vaultFolder.GetHRID(), 
                                          string.IsNullOrEmpty(parentFolderGuid) ? string.Empty : "/..", 
                                          vaultFolder.GetDescription(),
                                          vaultFolder.GetCreatedByName(),
                                          DateTime.FromOADate(vaultFolder.GetCreatedDate()), 
                                          vaultFolder.GetLastModifiedByName(), 
                                          DateTime.FromOADate(vaultFolder.GetLastModifiedDate()), 
                                          GetFolderTypeByGuid(vaultFolder.GetFolderTypeGUID()));
            serverFolderDictionary.Add(serverFolderGuid, folder);

            isNewFolder = true;

            return folder;
        }

        /// <summary>
        /// Follows parent GUIDs up to a folder without a parent. It returns false at the first GUID
        /// missing from the dictionary, and true for an empty starting GUID.
        /// </summary>
        private bool IsAllHierarchyAvailable(Dictionary<string, IULB_Folder> vaultFolderDictionary, string serverFolderGuid)
        {
            while (!string.IsNullOrEmpty(serverFolderGuid))
            {
                if (!vaultFolderDictionary.TryGetValue(serverFolderGuid, out var vaultFolder))
                {
                    return false;
                }
                
                serverFolderGuid = vaultFolder.GetParentFolderGUID();
            }

            return true;
        }

        /// <summary>
        /// The sequence is lazy, so links and revisions are read only when it is enumerated.
        /// ClearServiceData empties these lists right after the rebuild, so models are yielded only
        /// if the sequence is enumerated before that.
        /// </summary>
        private IEnumerable<ISnippet> GetModelsForReuseBlock(string reuseBlockItemRevisionGuid, string vaultGuid)
        {
            var itemRevisionLinks = this.itemRevisionLinkList.Where(i => i.GetParentItemRevisionGUID().IsSameText(reuseBlockItemRevisionGuid));
            foreach (var itemRevisionLink in itemRevisionLinks)
            {
                // Prefers a separately fetched model revision and falls back to a revision loaded
                // as an item; a link whose child was found in neither is skipped.
                var modelItemRevision = this.modelItemRevisionList.FirstOrDefault(i =>
                        i.GetGUID().IsSameText(itemRevisionLink.GetChildItemRevisionGUID()))
                    ?? this.itemRevisionPairList.FirstOrDefault(i => i.Item2.GetGUID().IsSameText(itemRevisionLink.GetChildItemRevisionGUID()))?.Item2;

                if (modelItemRevision is not null)
                {
                    yield return ReuseItemFactory.CreateServerSnippet(modelItemRevision, vaultGuid);
                }
            }
        }
        
        /// <summary>
        /// True when any stored link names this revision as its child.
        /// </summary>
        private bool IsReuseBlockModel(string revisionGuid)
        {
            return this.itemRevisionLinkList.FirstOrDefault(i => i.GetChildItemRevisionGUID().IsSameText(revisionGuid)) != null;
        }

        /// <summary>
        /// The set depends on the features the vault offers and on the feature flags. For example,
        /// with blocks available and neither flag enabled it holds three entries; with only
        /// snippets available it holds two.
        /// </summary>
        private HashSet<string> CreateSupportedReuseItemsContentTypes(IEDMS_Vault vault)
        {
            var reuseItemsContentTypes = new HashSet<string>();
            
            if (Utils.IsReuseSnippetsFeatureAvailable(vault) || Utils.IsReuseBlocksFeatureAvailable(vault))
            {
                reuseItemsContentTypes.Add("CC117CB3-AF0B-42E0-B518-02199C8E4578");
                reuseItemsContentTypes.Add("4C32A6FB-76E4-4546-9F6E-F7C2A6A7B4A2");
            }

            if (Utils.IsReuseBlocksFeatureAvailable(vault))
            {
                if (Utils.IsDesignReuse2Enabled() || Utils.IsModernDesignReusePanelEnabled())
                {
                    reuseItemsContentTypes.Add("CB55DA5A-E317-11DF-B822-12313F0024A2");
                }
                reuseItemsContentTypes.Add("E9AD78C4-DF30-4278-A945-7C2E422802EA");
            }
            
            return reuseItemsContentTypes;
        }
        
        /// <summary>
        /// Accepts either of two known link types. Any other non-empty type is rejected, and only a
        /// link with no type falls back to its sub-type parameter.
        /// </summary>
        private bool IsSupportedItemRevisionLink(IULB_ItemRevisionLink link)
        {
            if (link == null)
            {
                return false;
            }
            
            var linkTypeGuid = link.GetLinkTypeGUID();
            // * New relationships (between Vault 21 and the future)
            if (linkTypeGuid.IsSameText("2A6EB4FA-9718-4A62-A5A4-F702D81C8B14") // Reuse block => Model relationship
             || linkTypeGuid.IsSameText("57D7FBBE-96F7-4680-9852-69FB64096B83")) // Legacy Reuse block => Model relationship
            {
                return true;
            }

            // * Legacy relationships (between EDP 20 and Vault 20)
            if (!string.IsNullOrEmpty(linkTypeGuid))
            {
                return false;
            }
            
            var linkSubTypeGuid = link.GetParameterByName(ParamNameLinkSubTypeGUID);
            return linkSubTypeGuid.IsSameText("A8173F12-90AC-4386-8F71-D0579B76094F"); // Reuse block => Model relationship
        }

        /// <summary>
        /// Returns null for an empty GUID or an unknown state, and RebuildFoldersStructure then
        /// drops the item.
        /// </summary>
        private ILifeCycleState GetLifeCycleStateByGuid(string guid)
        {
            if (string.IsNullOrEmpty(guid))
            {
                return null;
            }

            return this.lifeCycleStateList.FirstOrDefault(i => i.Guid.IsSameText(guid));
        }

        /// <summary>
        /// Every outcome is reported through the callback, since an async void method gives the
        /// caller nothing to await; the callback may be null.
        /// </summary>
        public async void AsyncLoadWhereUsedData(string itemGuid, WhereUsedDataLoadedCallback callback)
        {
            if (this.whereUsedManager == null)
            {
                callback?.Invoke(Enumerable.Empty<IWhereUsedData>(), false, "WhereUsedManager was not initialized");
                return;
            }

            var sessionId = this.GetSessionIdCore();
            if (string.IsNullOrEmpty(sessionId))
            {
                callback?.Invoke(Enumerable.Empty<IWhereUsedData>(), false, "SessionId is empty");
                return;
            }

            // The session is read from the current vault on each call, so a vault set through
            // UpdateVaultInfo supplies the session even though the manager's URLs came from the
            // first vault.
            this.whereUsedManager.SetSessionId(sessionId);
            try
            {
                var result = await this.whereUsedManager.GetWhereUsedAsync(itemGuid, itemsContentTypes);
                callback?.Invoke(result.WhereUsedData, true, string.Empty);
            }
            catch (Exception ex)
            {
                callback?.Invoke(Enumerable.Empty<IWhereUsedData>(), false, ex.Message);
            }
        }

        /// <summary>
        /// A blank or whitespace handle becomes null, which AsyncLoadWhereUsedData reports as an
        /// empty session.
        /// </summary>
        private string GetSessionIdCore()
        {
            var sessionId = this.vault.GetSessionHandle();
            if (string.IsNullOrWhiteSpace(sessionId))
            {
                return null;
            }

            return sessionId;
        }

        /// <summary>
        /// Any GUID other than this one yields a generic folder, and only reuse-block folders count
        /// in MarkDefaultFolder's search by folder type.
        /// </summary>
        private FolderType GetFolderTypeByGuid(string guid)
        {
            // We put this check here, because there are no appropriate constant (at the vault side) that described this folder type guid
            return guid.IsSameText("96FDF5E0-D463-4C5C-916B-C2EC23EE8BF5")
                ? FolderType.ReuseBlock
                : FolderType.Generic;
        }
    }
}
