/*
 * Keeps an in-memory map from a component's vault GUID and revision GUID to the subcircuits that
 * use it: local snippets, vault reuse blocks and projects. Vault reuse-block infos are first
 * collected in a flat pool by AddSubcircuitFromVault. They are linked to a component when a
 * where-used query result arrives, matched by the block's item revision GUID. Project where-used
 * hits enter as placeholders, which UpdateProjectSubcircuitsForComponent later replaces with infos
 * built from extracted project documents. The count methods start the where-used query, blocking
 * or fire-and-forget, when a component's entry is missing or not yet marked vault-updated, and
 * each query ends by calling SubcircuitManager.Update. The registry methods take syncObject around
 * their dictionary and list work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.Interfaces.EventArgs;
using Melnotro.Sch.Core.Subcircuit.Project;
using NLog;

namespace Melnotro.Sch.Core.Subcircuit
{
    public class SubcircuitRegistry
    {
        /// <summary>
        /// The outer key is the component vault GUID and the inner key is the component revision
        /// GUID. Each SubcircuitRegistryItem holds the infos for that revision plus
        /// VaultItemsUpdated. The removal methods prune outer entries that have no inner entries,
        /// but an inner item can stay with an empty Infos list after
        /// RemoveMatchingSubcircuitsForComponent.
        /// </summary>
        private Dictionary<string, Dictionary<string, SubcircuitRegistryItem>> subcircuitsDictionary;

        /// <summary>
        /// Flat pool of cloned vault infos, filled only by AddSubcircuitFromVault and emptied by
        /// Clear in Full or ServerOnly mode. It serves as a lookup source:
        /// UpdateVaultReuseBlocksForComponent copies references from it into component items, so
        /// one info object can sit under several components.
        /// </summary>
        private List<RT_CommonInterfaces.IVaultSubcircuitInfo> vaultInfoList;

        /// <summary>
        /// Guards both collections. A C# lock is reentrant on the same thread, and the blocking
        /// query path depends on that: UpdateSubcircuitInfoCount holds the lock while the nested
        /// update methods lock it again.
        /// </summary>
        private readonly object syncObject = new object();
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Receives Update with the component's three GUIDs after each where-used query result has
        /// been stored in the registry.
        /// </summary>
        private Utils.SubcircuitManager SubcircuitManager { get; }
        /// <summary>
        /// Per-project document data used by UpdateProjectSubcircuitsForComponent; created and
        /// owned by this registry.
        /// </summary>
        private ProjectsCache ProjectsCache { get; }
        /// <summary>
        /// Turns a project document path into ExtractedDocumentInfo entries for a design item; used
        /// only during project updates.
        /// </summary>
        private SubcircuitExtractor Extractor { get; }

        public SubcircuitRegistry(Utils.SubcircuitManager subcircuitManager)
        {
            SubcircuitManager = subcircuitManager;
            ProjectsCache = new ProjectsCache();
            subcircuitsDictionary = new Dictionary<string, Dictionary<string, SubcircuitRegistryItem>>();
            vaultInfoList = new List<RT_CommonInterfaces.IVaultSubcircuitInfo>();
            Extractor = new SubcircuitExtractor();
        }

        /// <summary>
        /// Returns true if the registry is empty.
        /// The registry is considered as empty, if there is no information in the subcircuit registry.
        /// </summary>
        public bool IsEmpty()
        {
            lock (syncObject)
            {
                // Counts outer entries only, so a component whose inner item kept an empty Infos
                // list still makes the registry report non-empty.
                return subcircuitsDictionary.Count == 0;
            }
        }

        /// <summary>
        /// Cleanup the registry and the cache of subcircuits.
        /// </summary>
        public void Clear(UpdateMode mode)
        {
            Logger.Debug($"SubcircuitRegistry.Clear(mode = {mode}) - started...");

            lock (syncObject)
            {
                // Full drops everything at once. LocalOnly and ServerOnly go through
                // RemoveMatchingSubcircuits, which also prunes emptied entries and resets each
                // item's VaultItemsUpdated to whether vault infos remain. ServerOnly also empties
                // the vault pool, so reuse-block updates cannot re-link blocks until
                // AddSubcircuitFromVault refills it. Any other UpdateMode value leaves the
                // registry unchanged.
                switch (mode)
                {
                    case UpdateMode.Full:
                        subcircuitsDictionary.Clear();
                        vaultInfoList.Clear();
                        break;

                    case UpdateMode.LocalOnly:
                        RemoveMatchingSubcircuits(info => info is Edp.Classes.Subcircuit.LocalSubcircuitInfo);
                        break;

                    case UpdateMode.ServerOnly:
                        RemoveMatchingSubcircuits(info => info is Edp.Classes.Subcircuit.VaultSubcircuitInfo);
                        vaultInfoList.Clear();
                        break;
                }
            }
        }

        /// <summary>
        /// Updates the subcircuits info for components and returns the count.
        /// </summary>
        public int UpdateSubcircuitInfoCount(string componentVaultGuid, string componentItemGuid, string componentRevisionGuid)
        {
            // Blocking variant: the vault query runs on the caller's thread while syncObject is
            // held, so other registry callers wait until the query and SubcircuitManager.Update
            // return.
            lock (syncObject)
            {
                Dictionary<string, SubcircuitRegistryItem> innerDictionary;
                if (!subcircuitsDictionary.TryGetValue(componentVaultGuid, out innerDictionary))
                {
                    // A missing component or revision entry returns 0 for this call, even though
                    // the query may just have stored reuse blocks or project placeholders; the
                    // next call sees them.
                    GetReuseBlocksForComponent(componentVaultGuid, componentItemGuid, componentRevisionGuid);
                    return 0;
                }

                SubcircuitRegistryItem item;
                if (!innerDictionary.TryGetValue(componentRevisionGuid, out item))
                {
                    GetReuseBlocksForComponent(componentVaultGuid, componentItemGuid, componentRevisionGuid);
                    return 0;
                }

                // An existing item that is not yet vault-updated is refreshed in place: the update
                // methods look up this same item object, so the count read below is taken after
                // the query's changes.
                if (!item.VaultItemsUpdated)
                {
                    GetReuseBlocksForComponent(componentVaultGuid, componentItemGuid, componentRevisionGuid);
                }

                Logger.Debug($"SubcircuitRegistry.GetSubcircuitInfoCount({componentVaultGuid}, {componentRevisionGuid}) - count: {item.Infos.Count}");

                return item.Infos.Count;
            }            
        }

        /// <summary>
        /// Non-blocking variant: returns what is stored now and, when queryIfNeeded is true, starts
        /// the async query without awaiting it. VaultItemsUpdated turns true only once a query's
        /// result has been stored, so calls made while a query is in flight can start further
        /// queries for the same component.
        /// </summary>
        public int GetSubcircuitInfoCount(string componentVaultGuid, string componentItemGuid, string componentRevisionGuid, bool queryIfNeeded)
        {
            lock (syncObject)
            {
                Dictionary<string, SubcircuitRegistryItem> innerDictionary;
                if (!subcircuitsDictionary.TryGetValue(componentVaultGuid, out innerDictionary))
                {
                    if (queryIfNeeded)
                    {
                        // The async method runs synchronously up to its first incomplete await, so
                        // that first part executes while syncObject is held here. The rest runs
                        // later and takes the lock inside the update methods.
                        GetReuseBlocksForComponentAsync(componentVaultGuid, componentItemGuid, componentRevisionGuid);
                    }
                    return 0;
                }

                SubcircuitRegistryItem item;
                if (!innerDictionary.TryGetValue(componentRevisionGuid, out item))
                {
                    if (queryIfNeeded)
                    {
                        GetReuseBlocksForComponentAsync(componentVaultGuid, componentItemGuid, componentRevisionGuid);
                    }
                    return 0;
                }

                if (!item.VaultItemsUpdated)
                {
                    if (queryIfNeeded)
                    {
                        GetReuseBlocksForComponentAsync(componentVaultGuid, componentItemGuid, componentRevisionGuid);
                    }
                }

                Logger.Debug($"SubcircuitRegistry.GetSubcircuitInfoCount({componentVaultGuid}, {componentRevisionGuid}) - count: {item.Infos.Count}");

                return item.Infos.Count;
            }
        }

        /// <summary>
        /// Asynchronously queries the reuse blocks for a component based on its vault item id,
        /// stores them in the registry and notifies the subcircuit manager.
        /// </summary>
        private async void GetReuseBlocksForComponentAsync(string componentVaultGuid,
            string componentItemGuid, string componentRevisionGuid)
        {
            // As an async void method it cannot be awaited, and its exceptions are not returned to
            // the caller. The registry update and the manager notification happen only after the
            // vault query completes.
            Logger.Debug($"SubcircuitRegistry.GetReuseBlocksForComponentAsync({componentVaultGuid}, {componentItemGuid}, {componentRevisionGuid}) starting...");

            // A null result is passed on as is; UpdateVaultSubcircuitsForComponent then removes
            // every vault and project info of this component revision.
            IList<WhereUsedItem> reuseBlocks = await VaultUtils.GetReuseBlocksForComponentAsync(componentVaultGuid,
                componentItemGuid, componentRevisionGuid);

            // Add to the registry (mark them with Vault)
            UpdateVaultSubcircuitsForComponent(componentVaultGuid, componentRevisionGuid, reuseBlocks);

            Logger.Debug($"SubcircuitRegistry.GetReuseBlocksForComponentAsync({componentVaultGuid}, {componentItemGuid}, {componentRevisionGuid}) --->  RB count: {reuseBlocks?.AsEnumerable().Count()}");

            // Called only after the registry holds the new data, so the manager reads the updated
            // item.
            SubcircuitManager.Update(componentVaultGuid, componentItemGuid, componentRevisionGuid);
        }

        /// <summary>
        /// Queries the reuse blocks for a component, stores them in the registry and notifies the subcircuit manager.
        /// </summary>
        private void GetReuseBlocksForComponent(string componentVaultGuid,
            string componentItemGuid, string componentRevisionGuid)
        {
            Logger.Debug($"SubcircuitRegistry.GetReuseBlocksForComponent({componentVaultGuid}, {componentItemGuid}, {componentRevisionGuid}) starting...");

            // Same steps as the async variant but blocking; it is called from
            // UpdateSubcircuitInfoCount with syncObject already held.
            IList<WhereUsedItem> reuseBlocks = VaultUtils.GetReuseBlocksForComponent(componentVaultGuid,
                componentItemGuid, componentRevisionGuid);

            // Add to the registry (mark them with Vault)
            UpdateVaultSubcircuitsForComponent(componentVaultGuid, componentRevisionGuid, reuseBlocks);

            Logger.Debug($"SubcircuitRegistry.GetReuseBlocksForComponent({componentVaultGuid}, {componentItemGuid}, {componentRevisionGuid}) --->  RB count: {reuseBlocks?.AsEnumerable().Count()}");

            SubcircuitManager.Update(componentVaultGuid, componentItemGuid, componentRevisionGuid);
        }

        /// <summary>
        /// Reads by position in the item's Infos list, which keeps insertion order through
        /// removals. An index is therefore meaningful only against a count just returned by the
        /// count methods. A missing component or revision yields null.
        /// </summary>
        public RT_CommonInterfaces.ISubcircuitInfo GetSubcircuitInfo(string componentVaultGuid,
            string componentRevisionGuid, int index)
        {
            Logger.Debug($"SubcircuitRegistry.GetSubcircuitInfo({componentVaultGuid}, {componentRevisionGuid}, {index}) - started...");
            lock (syncObject)
            {
                Dictionary<string, SubcircuitRegistryItem> innerDictionary;
                if (!subcircuitsDictionary.TryGetValue(componentVaultGuid, out innerDictionary))
                {
                    Logger.Debug($"SubcircuitRegistry.GetSubcircuitInfo({componentVaultGuid}, {componentRevisionGuid}, {index}) --> null (no dict)");
                    return null;
                }

                SubcircuitRegistryItem item;
                if (!innerDictionary.TryGetValue(componentRevisionGuid, out item))
                {
                    Logger.Debug($"SubcircuitRegistry.GetSubcircuitInfo({componentVaultGuid}, {componentRevisionGuid}, {index}) --> null (no list)");
                    return null;
                }

                Logger.Debug($"SubcircuitRegistry.GetSubcircuitInfo({componentVaultGuid}, {componentRevisionGuid}, {index}) --> count: {item.Infos.Count}");

                // An index at or past the count yields null: with three infos, index 2 returns the
                // last one and index 3 returns null.
                return (index < item.Infos.Count) ? item.Infos[index] : null;
            }
        }

        /// <summary>
        /// Adds subcircuit info to the registry under its Component vault's guid.
        /// Note, that it does not add information from the Vault, only from other sources, a.k.a. local.
        /// </summary>
        public bool AddSubcircuitForComponent(string componentVaultGuid, string componentRevisionGuid,
            RT_CommonInterfaces.ISubcircuitInfo info)
        {
            // Null and vault infos are refused with false; vault infos reach component items
            // through the vault pool and where-used queries instead.
            Logger.Debug($"SubcircuitRegistry.AddSubcircuitForComponent({componentVaultGuid}, {componentRevisionGuid}) - started...");

            // Do not add nulls or vault based items.
            if (info == null || info is RT_CommonInterfaces.IVaultSubcircuitInfo) return false;

            // Missing outer and inner entries are created before cloning.
            lock (syncObject)
            {
                Dictionary<string, SubcircuitRegistryItem> innerDictionary;
                if (!subcircuitsDictionary.TryGetValue(componentVaultGuid, out innerDictionary))
                {
                    innerDictionary = new Dictionary<string, SubcircuitRegistryItem>();
                    subcircuitsDictionary.Add(componentVaultGuid, innerDictionary);
                }

                SubcircuitRegistryItem item;
                if (!innerDictionary.TryGetValue(componentRevisionGuid, out item))
                {
                    item = new SubcircuitRegistryItem();
                    innerDictionary.Add(componentRevisionGuid, item);
                }

                // The registry stores SubcircuitUtils.Clone's result rather than the caller's
                // object, and a null clone returns false without adding an info. No duplicate
                // check is made, so adding the same snippet twice stores two entries.
                var snippetClone = SubcircuitUtils.Clone(info);
                if (snippetClone == null)
                {
                    return false;
                }
                item.Infos.Add(snippetClone);
            }
            Logger.Debug($"SubcircuitRegistry.AddSubcircuitForComponent({componentVaultGuid}, {componentRevisionGuid}) - finished");
            return true;
        }

        /// <summary>
        /// Adds subcircuit info from the Vault to the registry. They have to be there because of Where-Used queries.
        /// </summary>
        public bool AddSubcircuitFromVault(RT_CommonInterfaces.IVaultSubcircuitInfo info)
        {
            // The info goes into the flat vault pool only, not under any component. A later
            // UpdateVaultReuseBlocksForComponent links it to components whose where-used result
            // lists its item revision GUID.
            if (info == null) return false;
            
            lock (syncObject)
            {
                // Clone is cast with as, so a clone that does not implement IVaultSubcircuitInfo
                // yields null, is not stored and returns false.
                var vaultClone = SubcircuitUtils.Clone(info) as RT_CommonInterfaces.IVaultSubcircuitInfo;
                if (vaultClone == null)
                {
                    return false;
                }
                // No duplicate check is made: adding the same block twice keeps both, and the
                // lookup by revision GUID uses the first one.
                vaultInfoList.Add(vaultClone);
            }

            Logger.Debug($"SubcircuitRegistry.AddSubcircuitFromVault() - finished, vaultInfoList.Count = {vaultInfoList.Count}");

            return true;
        }

        /// <summary>
        /// Splits one where-used result into reuse-block revision GUIDs and project items and
        /// applies both to the same component revision. Items of other types are ignored. Reuse
        /// blocks go first, and that step sets VaultItemsUpdated when at least one GUID is present;
        /// the project step leaves the flag alone. A null list reaches both steps as null.
        /// </summary>
        public void UpdateVaultSubcircuitsForComponent(string componentVaultGuid, string componentRevisionGuid,
            IList<WhereUsedItem> whereUsedItems)
        {
            UpdateVaultReuseBlocksForComponent(componentVaultGuid, componentRevisionGuid,
                whereUsedItems?
                    .Where(x => x.Type == WhereUsedItemType.ReuseBlock)
                    .Select(x => x.Guid)
                    .ToList());
            
            UpdateProjectsForComponent(componentVaultGuid, componentRevisionGuid,
                whereUsedItems?.Where(x => x.Type == WhereUsedItemType.Project));
        }

        /// <summary>
        /// Replaces the component revision's project infos, whether placeholders or earlier
        /// results, with infos built from extracted project documents. The old project infos stay
        /// visible during the cache refresh. Between their removal and the additions below, the
        /// component has no project infos. Returns true once it finishes.
        /// </summary>
        internal async Task<bool> UpdateProjectSubcircuitsForComponent(string componentVaultGuid, string componentItemGuid, string componentRevisionGuid,
            string designItemId)
        {
            List<Edp.Classes.Subcircuit.ProjectSubcircuitInfo> projectSubcircuitInfos = GetProjectSubcircuitInfosForComponent(componentVaultGuid, componentItemGuid, componentRevisionGuid).ToList();

            HashSet<string> projectGuids = new HashSet<string>();
            List<Task> projectUpdateTasks = new List<Task>();
            foreach (var info in projectSubcircuitInfos)
            {
                string projectGuid = info.GetProjectGUID();
                // HashSet.Add returns false for a project GUID already seen, so each project is
                // refreshed once. Example: infos for projects P, P and Q start two refresh tasks.
                if (!projectGuids.Add(projectGuid))
                {
                    // the global cache holds the data for the PRJ directly, no need to query the children, too
                    continue;
                }
                projectUpdateTasks.Add(ProjectsCache.UpdateDocumentInfoForProject(info, designItemId));
            }
            // Task.WhenAll over an empty list completes at once; if any refresh faults, the
            // awaited exception ends the method before the removal below.
            await Task.WhenAll(projectUpdateTasks);

            // vaultUpdate is false, so a project refresh keeps VaultItemsUpdated and leaves the
            // reuse-block state alone.
            RemoveMatchingSubcircuitsForComponent(componentVaultGuid, componentRevisionGuid,
                info => info is Edp.Classes.Subcircuit.ProjectSubcircuitInfo, false);

            // Documents are requested for the distinct project GUIDs of the snapshot and for
            // designItemId; entries with an empty path are skipped.
            foreach (DocumentPathInfo info in ProjectsCache.GetDocumentsForComponent(projectSubcircuitInfos.Select(x => x.GetProjectGUID()).Distinct(), designItemId))
            {
                if (string.IsNullOrEmpty(info.DocumentPath))
                {
                    continue;
                }
                // Extraction runs outside syncObject, so other registry calls proceed while
                // documents are read.
                IList<ExtractedDocumentInfo> extradExtractedDocumentInfos = Extractor.Extract(info.DocumentPath, designItemId);
                if (extradExtractedDocumentInfos.Count == 0)
                {
                    continue;
                }
                var prjInfo = ProjectsCache.GetProjectInfo(info.ProjectGuid);
                // Only extracted documents with a base path and a MaxDepth above 0 become infos.
                // The Select is lazy and runs inside AddRange while syncObject is held, taking the
                // project's name and description from prjInfo.
                AddProjectSubcircuitsForComponent(
                    componentVaultGuid,
                    componentRevisionGuid,
                    extradExtractedDocumentInfos
                        .Where(doc => !string.IsNullOrEmpty(doc.DocumentBasePath) && doc.MaxDepth > 0)
                        .Select(doc => Edp.Classes.Subcircuit.ProjectSubcircuitInfo.Create(
                            prjInfo.ProjectName,
                            info.ProjectGuid,
                            doc.DocumentBasePath,
                            prjInfo.Description,
                            doc.MaxDepth,
                            doc.SubcircuitInfoList))
                );
            }

            return true;
        }
        
        /// <summary>
        /// Copies the project infos into a new set while locked, so the caller can enumerate and
        /// await without holding syncObject while the item's list changes. A missing component or
        /// revision gives an empty set.
        /// </summary>
        private IEnumerable<Edp.Classes.Subcircuit.ProjectSubcircuitInfo> GetProjectSubcircuitInfosForComponent(string componentVaultGuid,
            string componentItemGuid, string componentRevisionGuid)
        {
            var projectSubcircuitInfos = new HashSet<Edp.Classes.Subcircuit.ProjectSubcircuitInfo>();
            lock (syncObject)
            {
                Dictionary<string, SubcircuitRegistryItem> innerDictionary;
                if (!subcircuitsDictionary.TryGetValue(componentVaultGuid, out innerDictionary))
                {
                    Logger.Debug($"SubcircuitRegistry.UpdateProjectSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}) --> null (no dict)");
                    return projectSubcircuitInfos;
                }

                SubcircuitRegistryItem item;
                if (!innerDictionary.TryGetValue(componentRevisionGuid, out item))
                {
                    Logger.Debug($"SubcircuitRegistry.UpdateProjectSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}) --> null (no list)");
                    return projectSubcircuitInfos;
                }

                Logger.Debug($"SubcircuitRegistry.UpdateProjectSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}) --> count: {item.Infos.Count}");

                foreach (Edp.Classes.Subcircuit.ProjectSubcircuitInfo projectSubcircuitInfo in item.Infos.OfType<Edp.Classes.Subcircuit.ProjectSubcircuitInfo>())
                {
                    projectSubcircuitInfos.Add(projectSubcircuitInfo);
                }
            }
            return projectSubcircuitInfos;
        }

        /// <summary>
        /// Brings the project infos in line with a where-used result. Project infos whose GUID is
        /// absent from the result are removed, or all of them when the result is null. A
        /// placeholder is then added for each listed project not yet present, with GUIDs compared
        /// case-insensitively. Example: infos for P1 and P2 with a result listing P2 and P3 keep
        /// P2, drop P1 and add a placeholder for P3.
        /// </summary>
        private void UpdateProjectsForComponent(string componentVaultGuid, string componentRevisionGuid, IEnumerable<WhereUsedItem> projectWhereUsedItems)
        {
            RemoveMatchingSubcircuitsForComponent(componentVaultGuid, componentRevisionGuid,
                info => info is Edp.Classes.Subcircuit.ProjectSubcircuitInfo prjInfo &&
                        (projectWhereUsedItems == null ||
                         !projectWhereUsedItems.Any(item =>
                             string.Equals(item.Guid, prjInfo.GetProjectGUID(), StringComparison.OrdinalIgnoreCase))),
                false);

            // projectWhereUsedItems is a lazy Where over the where-used list, enumerated again by
            // each Any in the predicate, by Count and by the loop below. An empty result has
            // already cleared all project infos above and creates no entries.
            if (projectWhereUsedItems == null || projectWhereUsedItems.Count() == 0)
            {
                return;
            }

            lock (syncObject)
            {
                Dictionary<string, SubcircuitRegistryItem> innerDictionary;
                if (!subcircuitsDictionary.TryGetValue(componentVaultGuid, out innerDictionary))
                {
                    innerDictionary = new Dictionary<string, SubcircuitRegistryItem>();
                    subcircuitsDictionary.Add(componentVaultGuid, innerDictionary);
                }

                SubcircuitRegistryItem item;
                if (!innerDictionary.TryGetValue(componentRevisionGuid, out item))
                {
                    item = new SubcircuitRegistryItem();
                    innerDictionary.Add(componentRevisionGuid, item);
                }

                foreach (WhereUsedItem projectWhereUsedItem in projectWhereUsedItems)
                {
                    if (item.Infos.Any(info => info is Edp.Classes.Subcircuit.ProjectSubcircuitInfo prjInfo &&
                                               string.Equals(projectWhereUsedItem.Guid, prjInfo.GetProjectGUID(), StringComparison.OrdinalIgnoreCase)))
                    {
                        Logger.Debug($"UpdateProjectsForComponent({componentVaultGuid}, {componentRevisionGuid}, ...) : {projectWhereUsedItem} already there");
                    }
                    else
                    {
                        // A placeholder carries only the project GUID and description;
                        // UpdateProjectSubcircuitsForComponent later swaps it for document-based
                        // infos.
                        item.Infos.Add(Edp.Classes.Subcircuit.ProjectSubcircuitInfo.CreatePlaceholder(projectWhereUsedItem.Guid, projectWhereUsedItem.Description));
                        Logger.Debug($"UpdateProjectsForComponent({componentVaultGuid}, {componentRevisionGuid}, ...) : {projectWhereUsedItem} item added");
                    }
                }
            }
        }

        /// <summary>
        /// Brings one component revision's vault infos in line with a list of reuse-block revision
        /// GUIDs. The removal passes vaultUpdate true, which clears VaultItemsUpdated when the item
        /// exists; the flag becomes true again only after the loop below. Example: with stored
        /// infos A and B, guids [b, C] and C in the pool, A is removed and B is kept because
        /// matching ignores case. C is added, giving B and C with the flag set.
        /// </summary>
        private void UpdateVaultReuseBlocksForComponent(string componentVaultGuid,
            string componentRevisionGuid, IList<string> reuseBlockGuids)
        {
            Logger.Debug($"UpdateVaultSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}, {reuseBlockGuids?.Count}) started...");

            RemoveMatchingSubcircuitsForComponent(componentVaultGuid, componentRevisionGuid,
                info => (info is Edp.Classes.Subcircuit.VaultSubcircuitInfo vaultInfo) &&
                        (reuseBlockGuids == null ||
                            !reuseBlockGuids.Any(x => string.Equals(x, vaultInfo.GetBlockFullItemGUID().GetItemRevisionGUID(), StringComparison.OrdinalIgnoreCase))),
                true);

            // A null or empty list returns here with VaultItemsUpdated left false, so the count
            // methods query again on their next call for this component.
            if (reuseBlockGuids == null || reuseBlockGuids.Count == 0)
            {
                return;
            }

            // Joined only for the log line below.
            var reuseBlockGuidsString = string.Join(",", reuseBlockGuids);

            int subcircuitInfoCount = 0;
            lock (syncObject)
            {
                Logger.Debug($"UpdateVaultSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}, {reuseBlockGuidsString}) - after removal - vault info count: {vaultInfoList.Count}");

                Dictionary<string, SubcircuitRegistryItem> innerDictionary;
                if (!subcircuitsDictionary.TryGetValue(componentVaultGuid, out innerDictionary))
                {
                    innerDictionary = new Dictionary<string, SubcircuitRegistryItem>();
                    subcircuitsDictionary.Add(componentVaultGuid, innerDictionary);
                }

                SubcircuitRegistryItem item;
                if (!innerDictionary.TryGetValue(componentRevisionGuid, out item))
                {
                    item = new SubcircuitRegistryItem();
                    innerDictionary.Add(componentRevisionGuid, item);
                }

                // Each GUID is handled once per item. A GUID already present is skipped and one
                // found in the pool is linked. One missing from the pool is dropped; it is linked
                // only by a later update, after AddSubcircuitFromVault supplies it.
                foreach (var reuseBlockRevisionGuid in reuseBlockGuids)
                {
                    // if there's already such guid skip
                    if (item.Infos.Any(info => info is Edp.Classes.Subcircuit.VaultSubcircuitInfo e &&
                                               reuseBlockRevisionGuid.Equals(e.GetBlockFullItemGUID().GetItemRevisionGUID(), StringComparison.OrdinalIgnoreCase)))
                    {
                        Logger.Debug($"UpdateVaultSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}, ...) : {reuseBlockRevisionGuid} already there");
                        continue;
                    }

                    // look up the rbInfo in the vaultInfoList
                    var rbInfo = vaultInfoList.FirstOrDefault(info =>
                        reuseBlockRevisionGuid.Equals(info.GetBlockFullItemGUID().GetItemRevisionGUID(), StringComparison.OrdinalIgnoreCase));
                    if (rbInfo != null)
                    {
                        // The pool's own object is added without cloning, so the same info
                        // instance can be shared by the pool and by several components.
                        item.Infos.Add(rbInfo);
                        Logger.Debug($"UpdateVaultSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}, ...) : {reuseBlockRevisionGuid} item added");
                    }
                    else
                    {
                        Logger.Debug($"UpdateVaultSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}, ...) : {reuseBlockRevisionGuid} skipped - missing info - vi count: {vaultInfoList.Count}");
                    }
                }

                // Set even when some GUIDs were skipped for a missing pool entry, so the count
                // methods stop querying; skipped blocks are linked only by a later update.
                item.VaultItemsUpdated = true;

                subcircuitInfoCount = item.Infos.Count;
            }

            Logger.Debug($"UpdateVaultSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}) finished - count: {subcircuitInfoCount}");
        }

        /// <summary>
        /// Appends without checking for duplicates or placeholders, so old project infos must be
        /// removed first, as UpdateProjectSubcircuitsForComponent does. Entries are created even
        /// when the sequence is empty, leaving an item with no infos.
        /// </summary>
        private void AddProjectSubcircuitsForComponent(string componentVaultGuid,
            string componentRevisionGuid, IEnumerable<Edp.Classes.Subcircuit.ProjectSubcircuitInfo> projectSubcircuitInfos)
        {
            lock (syncObject)
            {
                Dictionary<string, SubcircuitRegistryItem> innerDictionary;
                if (!subcircuitsDictionary.TryGetValue(componentVaultGuid, out innerDictionary))
                {
                    innerDictionary = new Dictionary<string, SubcircuitRegistryItem>();
                    subcircuitsDictionary.Add(componentVaultGuid, innerDictionary);
                }

                SubcircuitRegistryItem item;
                if (!innerDictionary.TryGetValue(componentRevisionGuid, out item))
                {
                    item = new SubcircuitRegistryItem();
                    innerDictionary.Add(componentRevisionGuid, item);
                }
                item.Infos.AddRange(projectSubcircuitInfos);
                Logger.Debug($"AddProjectSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}, ...) : new items added");
            }
        }

        /// <summary>
        /// Removes all subcircuits from the registry that match the given path
        /// </summary>
        /// <param name="path">The path to use for removal.</param>
        public void RemoveSubcircuitsByPath(string path)
        {
            // Matches only local snippet infos, by snippet address compared case-insensitively;
            // vault and project infos stay whatever their path.
            RemoveMatchingSubcircuits(info => info is Edp.Classes.Subcircuit.LocalSubcircuitInfo ls && ls.GetSnippetAddress().Equals(path, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Applies the predicate across every component and revision, then prunes revisions with no
        /// infos left, then components with no revisions. Unlike the per-component removal, it sets
        /// VaultItemsUpdated to whether any vault info remains. An item whose query linked no
        /// blocks therefore drops back to not-updated and is queried again.
        /// </summary>
        public void RemoveMatchingSubcircuits(Predicate<RT_CommonInterfaces.ISubcircuitInfo> match)
        {
            lock (syncObject)
            {
                foreach (var innerDictionaryItem in subcircuitsDictionary)
                {
                    foreach (var subcircuitRegistryItem in innerDictionaryItem.Value)
                    {
                        subcircuitRegistryItem.Value.Infos.RemoveAll(info => match(info));
                        subcircuitRegistryItem.Value.VaultItemsUpdated = subcircuitRegistryItem.Value.Infos.Any(x =>
                            x is RT_CommonInterfaces.IVaultSubcircuitInfo);
                    }

                    // ToList snapshots the keys to remove, because a Dictionary cannot be changed
                    // while it is being enumerated.
                    foreach (var item in innerDictionaryItem.Value.Where(i => i.Value.Infos.Count == 0).ToList())
                    {
                        innerDictionaryItem.Value.Remove(item.Key);
                    }
                }

                // Runs after all inner pruning, so a component emptied in the loop above is
                // removed in the same call.
                foreach (var dict in subcircuitsDictionary.Where(d => d.Value.Count == 0).ToList())
                {
                    subcircuitsDictionary.Remove(dict.Key);
                }
            }
        }

        /// <summary>
        /// Removes matching infos from one component revision only. The inner item is kept even
        /// when its list becomes empty, so the count and update methods that follow reuse the same
        /// item object. vaultUpdate true marks the item as needing a new vault query.
        /// </summary>
        public void RemoveMatchingSubcircuitsForComponent(string componentVaultGuid, string componentRevisionGuid,
            Predicate<RT_CommonInterfaces.ISubcircuitInfo> match, bool vaultUpdate)
        {
            lock (syncObject)
            {
                Dictionary<string, SubcircuitRegistryItem> innerDictionary;
                if (!subcircuitsDictionary.TryGetValue(componentVaultGuid, out innerDictionary))
                {
                    Logger.Debug($"RemoveMatchingSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}, ...) - no dict");
                    return;
                }

                SubcircuitRegistryItem item;
                if (!innerDictionary.TryGetValue(componentRevisionGuid, out item))
                {
                    Logger.Debug($"RemoveMatchingSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}, ...) - no list");
                    return;
                }

                item.Infos.RemoveAll(match);

                if (vaultUpdate)
                {
                    item.VaultItemsUpdated = false;
                }

                // The logged count is the number of infos that remain after removal.
                Logger.Debug($"RemoveMatchingSubcircuitsForComponent({componentVaultGuid}, {componentRevisionGuid}, ...) - removed count: {item.Infos.Count}");

                // No inner entry is removed above, so only outer entries that already had no
                // revisions can match here.
                foreach (var dict in subcircuitsDictionary.Where(d => d.Value.Count == 0).ToList())
                {
                    subcircuitsDictionary.Remove(dict.Key);
                }
            }
        }
    }
}
