/*
 * Caches vault data for a library migration: component type tags, folders, component templates,
 * the type-to-template pairs and manufacturer aliases, each read through the current vault or the
 * component library manager. Initialize must run first, since it records the vault GUID that every
 * later login check compares with the current vault. The Reload methods clear a cache and refill
 * it from the server, and the Find and Get methods then answer from memory only. Tag and folder
 * lookups walk parent GUIDs upward to build backslash-joined paths, and the naming-scheme lookup
 * walks folders the same way.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Threading;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using RT_ComponentLibrary = Rt_ComponentLibrary;
using RT_EDMS = Rt_EDMS;
using RT_Basic = Rt_Basic;
using IInterfaceListAdapter = RT_InterfaceListAdapter.IInterfaceListAdapter;
using System.Windows.Forms;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Engine.Interfaces;
using Melnotro.Dxp.Interfaces;
using RTBasic = Rt_Basic;
using RTEdms = Rt_EDMS;

namespace LibraryMigrator.Engine.Services
{
    public partial class ServerDataProvider : IServerDataProvider
    {
        /// <summary>
        /// The placeholder is filled with the vault HRID recorded by Initialize, so the message
        /// names the server the user first logged in to.
        /// </summary>
        private const string FmtLoginRequired = "Please login to server '{0}' to perform this action";
        private const string ManufacturerNameUnknown = "Unknown";
        /// <summary>
        /// Cached on the first call to GetFeatureAllowance made while logged in; stays null until
        /// then.
        /// </summary>
        private LibraryMigrator.Contracts.FeatureAllowance serverFeatures;
        /// <summary>
        /// Returned while no user is logged on; it is never written to serverFeatures, so a later
        /// logged-in call still queries the server.
        /// </summary>
        private LibraryMigrator.Contracts.FeatureAllowance dummyFeatures = LibraryMigrator.Contracts.FeatureAllowance.Empty;
        /// <summary>
        /// Set by Initialize and compared case-insensitively with the current vault's GUID to
        /// decide whether the session still points at the same server.
        /// </summary>
        private string vaultGuid;
        private string vaultHrid;
        private List<ComponentTemplateInfo> componentTemplateInfoList = new List<ComponentTemplateInfo>();
        /// <summary>
        /// Keyed by template revision GUID with the default case-sensitive comparer; a value can be
        /// null when loading that revision failed.
        /// </summary>
        private Dictionary<string, Rt_ComponentLibrary.IComponentTemplate> componentTemplateCache = new Dictionary<string, Rt_ComponentLibrary.IComponentTemplate>();
        private List<Rt_ComponentLibrary.IComponentTypeComponentTemplatePair> associatedComponentTemplateList = new List<Rt_ComponentLibrary.IComponentTypeComponentTemplatePair>();
        private List<Rt_EDMS.IULB_Tag> componentTypeTagList = new List<Rt_EDMS.IULB_Tag>();
        /// <summary>
        /// Inactive folders are stored here with a null value, so their GUIDs are known but do not
        /// resolve to a folder.
        /// </summary>
        private Dictionary<string, Rt_EDMS.IULB_Folder> folderCacheByGuid = new Dictionary<string, Rt_EDMS.IULB_Folder>();
        /// <summary>
        /// Keyed by parent folder GUID, with an empty string for top-level folders; holds active
        /// folders only, each at most once per parent.
        /// </summary>
        private Dictionary<string, List<Rt_EDMS.IULB_Folder>> folderCacheByParentGuid = new Dictionary<string, List<Rt_EDMS.IULB_Folder>>();
        private IEnumerable<Melnotro.Edp.SupplyChain.Contracts.PartProviders.IPartProvider> partProviders;
        /// <summary>
        /// Holds one manufacturer list per part provider whose GetAllManufactures call succeeded
        /// during ReloadManufacturerInfoList.
        /// </summary>
        private readonly Dictionary<IPartProvider, IReadOnlyList<Melnotro.Edp.SupplyChain.Contracts.PartProviders.ManufacturerInfo>> manufacturerInfoLists
            = new Dictionary<IPartProvider, IReadOnlyList<Melnotro.Edp.SupplyChain.Contracts.PartProviders.ManufacturerInfo>>();
        /// <summary>
        /// Case-insensitive, so "abc" and "ABC" share one cached alias list; it also caches empty
        /// results for names that match nothing.
        /// </summary>
        private Dictionary<string, IReadOnlyList<string>> manufacturerAliasNameCache = new Dictionary<string, IReadOnlyList<string>>(StringComparer.OrdinalIgnoreCase);
        private LifeCycleDefinitionManager lifeCycleDefinitionManager;
        private RevisionNamingSchemeManager revisionNamingSchemeManager;

        /// <summary>
        /// Throws when no vault is current, or when an enterprise vault has no settings service;
        /// otherwise stores the providers and the vault identity and creates fresh lifecycle and
        /// revision-scheme managers.
        /// </summary>
        public void Initialize(IEnumerable<Melnotro.Edp.SupplyChain.Contracts.PartProviders.IPartProvider> partProviders)
        {
            this.partProviders = partProviders;

            var vault = ServerHelper.GetCurrentVault();
            if (vault is null || (ServerHelper.IsEnterpriseVault() && ServerHelper.GetCurrentSettingsService() is null))
            {
                throw new Exception(ServerHelper.IsEnterpriseVault() ? "Please login to server first (version Melnotro Vault 2.6 or above)" : "Preferred server is not found");
            }
            vaultGuid = vault.GetVaultGUID();
            vaultHrid = vault.GetHRID();
            lifeCycleDefinitionManager = new LifeCycleDefinitionManager();
            revisionNamingSchemeManager = new RevisionNamingSchemeManager();
        }

        #region IServerDataProvider implementation

        /// <summary>
        /// Gives the live vault only while it is the one recorded by Initialize; any other vault,
        /// or none, raises the login-required exception.
        /// </summary>
        public RTEdms.IEDMS_Vault Vault
        {
            get
            {
                var vault = ServerHelper.GetCurrentVault();
                if (vault is null || !vault.GetVaultGUID().IsSameText(vaultGuid))
                {
                    throw new Exception(string.Format(FmtLoginRequired, vaultHrid));
                }
                return vault;
            }
        }

        /// <summary>
        /// Interactive variant: shows the login message in an error dialog and returns false, so
        /// callers only need to stop on false.
        /// </summary>
        public bool CheckLoginToServer()
        {
            string message;
            if (!CheckLoginToServer(out message))
            {
                Melnotro.Controls.Wpf.MessageBox.ShowError(message, "Error");
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Non-interactive variant; errorMessage is empty on success and holds the formatted login
        /// prompt on failure.
        /// </summary>
        public bool CheckLoginToServer(out string errorMessage)
        {
            if (!IsLoggedinToServer())
            {
                errorMessage = string.Format(FmtLoginRequired, vaultHrid);
                return false;
            }
            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Once built, the allowance is not rebuilt for the lifetime of this instance, even if the
        /// server's licensing changes.
        /// </summary>
        public LibraryMigrator.Contracts.FeatureAllowance GetFeatureAllowance()
        {
            // IsFeatureSupported can only be called for a logged on user.
            if (!IsLoggedinToServer() || Vault?.GetUserDetails() is null)
                return dummyFeatures;

            // The three named features go through DXP.Utils.IsFeatureAllowed, while the extended
            // revision parameter type support is asked of the vault directly.
            if (serverFeatures is null)
            {
                serverFeatures = new LibraryMigrator.Contracts.FeatureAllowance(
                DXP.Utils.IsFeatureAllowed(Vault, "Melnotro_AFS_Component_Templates"),
                DXP.Utils.IsFeatureAllowed(Vault, "Melnotro_AFS_Lifecycle"),
                DXP.Utils.IsFeatureAllowed(Vault, "Melnotro_AFS_RevisionScheme"),
                Vault.IsFeatureSupported("ExtendedRevParamTypeSupport"));
            }

            return serverFeatures;
        }

        public LifeCycleDefinitionManager GetLifeCycleDefinitionManager()
        {
            return lifeCycleDefinitionManager;
        }

        public RevisionNamingSchemeManager GetRevisionNamingSchemeManager()
        {
            return revisionNamingSchemeManager;
        }

        /// <summary>
        /// A models-only migration leaves the list empty, so template lookups return null in that
        /// mode.
        /// </summary>
        public void ReloadComponentTemplateInfoList()
        {
            componentTemplateInfoList.Clear();
            if (ModelsOnlyMigration)
            {
                return;
            }
            var templateItems = SearchTemplateRevisions();
            if (templateItems is not null)
            {
                // Each template revision becomes one entry holding its display name, item GUID,
                // revision GUID, revision HRID and item HRID.
                componentTemplateInfoList.AddRange(templateItems.Select(i =>
                    new ComponentTemplateInfo(DXP.Utils.GetRevisionDisplayName(i, true), i.GetItemGUID(), i.GetGUID(), i.GetHRID(), i.GetItemHRID())));
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so it reflects later reloads and additions.
        /// </summary>
        public List<ComponentTemplateInfo> GetComponentTemplateInfoList()
        {
            return componentTemplateInfoList;
        }

        /// <summary>
        /// The template of that revision (its latest known one); else the template of that item, whose
        /// known revision is then not the one asked for.
        /// </summary>
        public ComponentTemplateInfo GetComponentTemplateInfoByRevisionGuid(string revisionGuid, out bool isActualRevision)
        {
            // The first search matches on revision GUID; only if none matches is the same GUID
            // tried as an item GUID, and isActualRevision is true only for the first kind of
            // match.
            var info = componentTemplateInfoList.FirstOrDefault(i => Utils.IsSameText(i.RevisionGuid, revisionGuid));
            isActualRevision = info != null;
            return info ?? componentTemplateInfoList.FirstOrDefault(i => Utils.IsSameText(i.ItemGuid, revisionGuid));
        }

        /// <summary>
        /// Blocks the calling thread until the asynchronous reload finishes.
        /// </summary>
        public void ReloadComponentTypeTagList()
        {
            ReloadComponentTypeTagListAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// The list is cleared before the server call, so a failed request leaves it empty rather
        /// than holding stale tags.
        /// </summary>
        public async Task ReloadComponentTypeTagListAsync()
        {
            componentTypeTagList.Clear();

            // The component type tag family's tags, asked for as the vault declares it (by family;
            // its flags hold no active-only flag, so inactive tags come too).
            RTEdms.TEDMS_VaultFlags flags = new Rt_EDMS.TEDMS_VaultFlags();

            // The callback completes the task source when the server replies, and awaiting it
            // turns the callback call into a task.
            var tcs = new TaskCompletionSource<RTEdms.IULB_TagsResult>();
            Vault.GetTagsForTagFamily("4D9E8D0B-5C9B-43FD-8668-DD6BDD97C109", flags, ServerCallback.ForCompletion(tcs), null);
            RTEdms.IULB_TagsResult result = await tcs.Task;

            FillComponentTypeTagList(result);
        }

        /// <summary>
        /// Builds the tree from the cached tags, sorted by HRID, starting with the tags whose
        /// parent GUID is null or empty.
        /// </summary>
        public IEnumerable<ComponentTypeTreeItem> GetComponentTypes()
        {
            return CreateHierarchy(componentTypeTagList.OrderBy((c) => c.GetHRID()).ToArray(), string.Empty);

            // Recurses once per tag; a tag whose parent GUID matches no cached tag is never
            // reached and does not appear in the tree. Children are materialized into lists, but
            // the top level stays lazy and is re-evaluated on each enumeration.
            static IEnumerable<ComponentTypeTreeItem> CreateHierarchy(RTEdms.IULB_Tag[] collection, string rootGuid)
            {
                foreach (var tag in collection.Where(t => string.Equals(t.GetParentTagGUID() ?? string.Empty, rootGuid, StringComparison.OrdinalIgnoreCase)))
                {
                    yield return new ComponentTypeTreeItem { Name = tag.GetHRID(), Children = CreateHierarchy(collection, tag.GetGUID()).ToList() };
                }
            }
        }

        /// <summary>
        /// Yields every cached tag in HRID order with its path from the root down; for a tag "Chip"
        /// under "Resistors" the parts passed to ComponentTypePathHelper.Concat are "Resistors"
        /// then "Chip".
        /// </summary>
        public IEnumerable<(string Hrid, string FullPath)> GetComponentTypesFlat()
        {
            var tags = componentTypeTagList.OrderBy((c) => c.GetHRID()).ToArray();
            foreach (var tag in tags)
            {
                var path = ComponentTypePathHelper.Concat(GetAncestorsAndSelf(tag).Reverse().Select(t => t.GetHRID()));
                yield return (tag.GetHRID(), path);
            }

            // Yields the tag first and then each parent, which is why the caller reverses the
            // sequence to get root-first order.
            IEnumerable<RTEdms.IULB_Tag> GetAncestorsAndSelf(RTEdms.IULB_Tag tag)
            {
                var currentTag = tag;
                while (currentTag is not null)
                {
                    yield return currentTag;
                    currentTag = GetParentTag(currentTag);
                }
            }

            // Returns null when no cached tag has the parent GUID, which ends the ancestor walk.
            RTEdms.IULB_Tag GetParentTag(RTEdms.IULB_Tag tag)
            {
                var parentTagGuid = tag.GetParentTagGUID() ?? string.Empty;
                return tags.FirstOrDefault(tg => string.Equals((tg.GetGUID() ?? string.Empty), parentTagGuid, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Creates the tag on the server under the given parent with a new upper-case GUID, then
        /// appends it to the local list so later lookups find it without a reload.
        /// </summary>
        public RTEdms.IULB_Tag AddComponentTypeTag(string componentTypeTagName, string parentComponentTypeTagGuid)
        {
            var IvaultTag = Vault.CreateTag();
            IvaultTag.SetGUID(Guid.NewGuid().ToString().ToUpper());
            IvaultTag.SetHRID(componentTypeTagName);
            IvaultTag.SetTagFamilyGUID("4D9E8D0B-5C9B-43FD-8668-DD6BDD97C109");
            IvaultTag.SetParentTagGUID(parentComponentTypeTagGuid);
            var tagList = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            tagList.Add(IvaultTag);
            // The flags are built from a one-element array holding the default flag value.
            var result = Vault.AddTags(tagList.AsInterfaceList(), new RTEdms.TEDMS_VaultFlags(new RTEdms.TEDMS_VaultFlag[1]), null, null);
            if (!result.GetResult().GetSuccess())
            {
                var message = result.GetResult().GetMessage();
                // A server rejection starting with "Invalid tag HRID." is reworded to name the
                // rejected component type; any other failure message is thrown as it came back.
                if (!string.IsNullOrEmpty(message) && message.StartsWith("Invalid tag HRID.", StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("Unallowable component type name '" + componentTypeTagName + "'");
                }
                else
                {
                    throw new Exception(message);
                }
            }
            componentTypeTagList.Add((IvaultTag));
            return IvaultTag;
        }

        /// <summary>
        /// Matches the HRID case-insensitively and the parent exactly: an empty parentTagGuid only
        /// matches top-level tags, and a non-empty one only matches tags under that parent. The
        /// first match in list order wins.
        /// </summary>
        public RTEdms.IULB_Tag FindComponentTypeTag(string componentTypeTagName, string parentTagGuid)
        {
            foreach (var tag in componentTypeTagList)
            {
                if (tag is not null
                    && !string.IsNullOrEmpty(tag.GetHRID())
                    && tag.GetHRID().IsSameText(componentTypeTagName)
                    && ((string.IsNullOrEmpty(parentTagGuid) && string.IsNullOrEmpty(tag.GetParentTagGUID()))
                    || (!string.IsNullOrEmpty(parentTagGuid) && tag.GetParentTagGUID().IsSameText(parentTagGuid))))
                {
                    return tag;
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves a backslash path one level at a time from the root; for "Resistors\Chip" it
        /// finds top-level "Resistors", then "Chip" under that tag's GUID. Empty segments are
        /// skipped, so "\Resistors\" resolves like "Resistors", and an empty or all-separator path
        /// returns null.
        /// </summary>
        public RTEdms.IULB_Tag FindComponentTypeTagByName(string componentTypeName)
        {
            RTEdms.IULB_Tag resultTag = null;
            RTEdms.IULB_Tag parentTag = null;
            var componentTypePiecies = componentTypeName.Trim().Split('\\');
            foreach (var piece in componentTypePiecies)
            {
                if (!string.IsNullOrEmpty(piece))
                {
                    resultTag = FindComponentTypeTag(piece, parentTag?.GetGUID() ?? string.Empty);
                    // Any missing level makes the whole path unresolved, even if a later segment
                    // exists elsewhere.
                    if (resultTag is null)
                        return null;

                    parentTag = resultTag;
                }
            }

            return resultTag;
        }

        /// <summary>
        /// Looks up a cached tag by GUID, ignoring case; null if not cached.
        /// </summary>
        public RTEdms.IULB_Tag FindComponentTypeTag(string componentTypeTagGuid)
        {
            foreach (RTEdms.IULB_Tag tag in componentTypeTagList)
            {
                if (tag is not null
                    && !string.IsNullOrEmpty(tag.GetGUID())
                    && tag.GetGUID().IsSameText(componentTypeTagGuid))
                {
                    return tag;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the full path by walking from the tag up through parent GUIDs and prepending each
        /// HRID; a tag "Chip" whose parent is top-level "Resistors" gives "Resistors\Chip". Returns
        /// null if any tag on the chain is not cached.
        /// </summary>
        public string FindFullComponentTypeByTagGuid(string componentTypeTagGuid)
        {
            var builder = new StringBuilder();
            var tagGuid = componentTypeTagGuid;
            do
            {
                var tag = FindComponentTypeTag(tagGuid);
                if (tag is null)
                    return null;

                if (builder.Length != 0)
                    builder.Insert(0, "\\");
                builder.Insert(0, tag.GetHRID());
                tagGuid = tag.GetParentTagGUID();
            }
            while (!string.IsNullOrEmpty(tagGuid));

            return builder.ToString();
        }

        /// <summary>
        /// Uses the first cached tag whose HRID equals componentType ignoring case, so when the
        /// same name exists under several parents the result depends on list order.
        /// </summary>
        public string FindFullComponentTypeStrict(string componentType)
        {
            foreach (var tag in componentTypeTagList)
            {
                if (tag is not null
                   && tag.GetHRID().IsSameText(componentType))
                {
                    return FindFullComponentTypeByTagGuid(tag.GetGUID());
                }
            }

            return null;
        }

        /// <summary>
        /// Prefix match ignoring case: "Res" picks the first cached tag whose HRID starts with it,
        /// such as "Resistors", and returns that tag's full path.
        /// </summary>
        public string FindFullComponentTypeStartsWith(string componentType)
        {
            foreach (var tag in componentTypeTagList)
            {
                if (tag is not null
                    && !string.IsNullOrEmpty(tag.GetHRID())
                    && tag.GetHRID().StartsWith(componentType, StringComparison.OrdinalIgnoreCase))
                {
                    return FindFullComponentTypeByTagGuid(tag.GetGUID());
                }
            }

            return null;
        }

        /// <summary>
        /// Both folder indexes are cleared before the request, so they stay empty if the server
        /// call fails.
        /// </summary>
        public async Task ReloadFolderListAsync()
        {
            folderCacheByGuid.Clear();
            folderCacheByParentGuid.Clear();
            var tcs = new TaskCompletionSource<RTEdms.IULB_FoldersResult>();
            // All folders of the vault (no GUIDs given, all included).
            Vault.GetFoldersByGUID(string.Empty, true, false, new RTEdms.TEDMS_VaultFlags(), ServerCallback.ForCompletion(tcs), null);
            var result = await tcs.Task;
            FillFolderCache(result);
        }

        /// <summary>
        /// A null parent GUID is treated as an empty string, which is the key for top-level
        /// folders; the name comparison ignores case.
        /// </summary>
        public RTEdms.IULB_Folder FindFolderByName(string parentFolderGuid, string name)
        {
            string parentGuid = parentFolderGuid ?? string.Empty;
            folderCacheByParentGuid.TryGetValue(parentGuid, out var folderList);
            if (folderList is null)
                return null;

            return folderList.FirstOrDefault(i => i.GetHRID().IsSameText(name));
        }

        /// <summary>
        /// The pattern is used as a case-insensitive regular expression and can match anywhere in
        /// the HRID unless it is anchored; the first matching child in cache order is returned.
        /// </summary>
        public RTEdms.IULB_Folder FindFolderByNamePattern(string parentFolderGuid, string pattern)
        {
            string parentGuid = parentFolderGuid ?? string.Empty;
            folderCacheByParentGuid.TryGetValue(parentGuid, out var folderList);
            if (folderList is null)
                return null;

            return folderList.FirstOrDefault(i => System.Text.RegularExpressions.Regex.IsMatch(i.GetHRID(), pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// Walks up through parent folder GUIDs, prepending each HRID, so a folder "B" inside
        /// top-level "A" gives "A\B". An empty GUID, or any folder on the chain that cannot be
        /// resolved, gives an empty string.
        /// </summary>
        public string GetFolderFullPath(string folderGuid)
        {
            if (string.IsNullOrEmpty(folderGuid))
                return string.Empty;

            string folderGuidTmp = folderGuid;
            StringBuilder folderPathBuilder = new StringBuilder();
            do
            {
                Rt_EDMS.IULB_Folder folder = GetFolderByGuid(folderGuidTmp);
                if (folder is null)
                    return string.Empty;

                if (folderPathBuilder.Length > 0)
                    folderPathBuilder.Insert(0, "\\");
                folderPathBuilder.Insert(0, folder.GetHRID());
                folderGuidTmp = folder.GetParentFolderGUID();
            }
            while (!string.IsNullOrEmpty(folderGuidTmp));

            return folderPathBuilder.ToString();
        }

        /// <summary>
        /// Synchronous counterpart of ReloadAssociatedComponentTemplateListAsync; both clear the
        /// list first and leave it empty for models-only migrations.
        /// </summary>
        public void ReloadAssociatedComponentTemplateList()
        {
            associatedComponentTemplateList.Clear();
            if (ModelsOnlyMigration)
            {
                return;
            }
            var componentLibraryManager = CommonHelper.GetComponentLibraryManager();
            associatedComponentTemplateList.AddRange(Melnotro.Dxp.Classes.InterfaceListExtensions.GetEnumerable<RT_ComponentLibrary.IComponentTypeComponentTemplatePair>(componentLibraryManager.GetComponentTypeComponentTemplatePairList()));
        }

        /// <summary>
        /// Awaits the library manager's callback through a task completion source, then copies
        /// every returned pair into the list.
        /// </summary>
        public async Task ReloadAssociatedComponentTemplateListAsync()
        {
            associatedComponentTemplateList.Clear();
            if (ModelsOnlyMigration)
            {
                return;
            }
            var componentLibraryManager = CommonHelper.GetComponentLibraryManager();
            var tcs = new TaskCompletionSource<RT_ComponentLibrary.IComponentLibraryAsyncResultList>();
            componentLibraryManager.GetComponentTypeComponentTemplatePairListAsync(ComponentLibraryAsyncCallback.ForCompletion(tcs));
            var result = await tcs.Task;
            associatedComponentTemplateList.AddRange(Melnotro.Dxp.Classes.InterfaceListExtensions.GetEnumerable<RT_ComponentLibrary.IComponentTypeComponentTemplatePair>(result.GetResult()));
        }

        /// <summary>
        /// Resolves the full component type path to a tag, then returns the template revision GUID
        /// of the first pair whose type GUID equals that tag's GUID; null if the path or the pair
        /// is not found.
        /// </summary>
        public string GetAssociatedComponentTemplateRevisionGuid(string fullComponentTypeName)
        {
            var componentTypeTag = FindComponentTypeTagByName(fullComponentTypeName);
            if (componentTypeTag is null)
                return null;

            foreach (var componentTemplate in associatedComponentTemplateList)
            {
                if (componentTemplate.GetComponentTypeGUID().IsSameText(componentTypeTag.GetGUID()))
                {
                    return componentTemplate.GetComponentTemplateRevisionGUID();
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null for an empty GUID; otherwise loads at most once per revision GUID, since a
        /// failed load is cached as null and not retried until the cache is discarded.
        /// </summary>
        public RT_ComponentLibrary.IComponentTemplate FindOrLoadComponentTemplate(string revisionGuid)
        {
            if (string.IsNullOrEmpty(revisionGuid))
                return null;

            if (componentTemplateCache.ContainsKey(revisionGuid))
                return componentTemplateCache[revisionGuid];

            var template = CommonHelper.GetComponentLibraryManager().CreateTemplate();
            template = template.LoadComponentTemplateFromRevisionGUID(Vault.GetVaultGUID(), revisionGuid) ? template : null;
            componentTemplateCache.Add(revisionGuid, template);
            return template;
        }

        /// <summary>
        /// Each recursion step resets source to dsUser, so when no folder up the chain has a valid
        /// scheme the result is an empty string with source dsUser.
        /// </summary>
        public string GetItemNamingScheme(RTEdms.IULB_Folder folder, bool checkTemplate, out DataSource source)
        {
            // first check the component template of the folder parameter, else the naming scheme
            // of the folder, else the nearest parent folder recursively
            source = DataSource.dsUser;
            if (checkTemplate)
            {
                // The template revision GUID comes from the folder parameter's default value; an
                // empty value skips the template step.
                string templateRevisionGuid = GetFolderParameter(folder, "TemplateRevisionGUID");
                if (!string.IsNullOrEmpty(templateRevisionGuid))
                {
                    var comonentTemplate = CommonHelper.GetComponentLibraryManager().CreateTemplate();
                    if (comonentTemplate.LoadComponentTemplateFromRevisionGUID(Vault.GetVaultGUID(), templateRevisionGuid))
                    {
                        var component = comonentTemplate.GetItemNamingTemplate()?.GetItemNamingTemplate();
                        if (IsValidItemNamingScheme(component))
                        {
                            source = DataSource.dsFolderTemplate;
                            return component;
                        }
                    }
                }
            }

            // A value equal to the no-scheme marker, or an empty one, counts as missing and sends
            // the search to the parent folder.
            string folderParamValue = folder.GetNamingScheme();
            if (IsValidItemNamingScheme(folderParamValue))
            {
                source = DataSource.dsFolder;
                return folderParamValue;
            }

            string parentFolderGuid = folder.GetParentFolderGUID();
            if (!string.IsNullOrEmpty(parentFolderGuid))
            {
                // The parent is resolved from the folder cache, so a parent that is not cached or
                // is inactive ends the walk with an empty result.
                Rt_EDMS.IULB_Folder parentFolder = GetFolderByGuid(parentFolderGuid);
                if (parentFolder is not null)
                {
                    string res = GetItemNamingScheme(parentFolder, checkTemplate, out source);
                    return res;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Both caches are cleared together so alias answers never come from an older provider
        /// list.
        /// </summary>
        public void ReloadManufacturerInfoList()
        {
            manufacturerInfoLists.Clear();
            manufacturerAliasNameCache.Clear();
            if (!partProviders.Any())
            {
                return;
            }

            foreach (var provider in partProviders)
            {
                try
                {
                    // A provider whose call throws is left out, and the other providers are still
                    // read.
                    manufacturerInfoLists.Add(provider, provider.GetAllManufactures());
                }
                catch { }
            }
        }

        /// <summary>
        /// A null or empty name, or having no manufacturer lists, gives a new empty list that is
        /// not cached.
        /// </summary>
        public IReadOnlyList<string> GetManufacturerAliasNameList(string manufacturerName)
        {
            if (!manufacturerInfoLists.Any() || string.IsNullOrEmpty(manufacturerName))
            {
                return new List<string>();
            }

            // The lock serializes cache reads and writes, so two callers cannot add the same key
            // at once.
            lock (manufacturerAliasNameCache)
            {
                if (manufacturerAliasNameCache.ContainsKey(manufacturerName))
                {
                    return manufacturerAliasNameCache[manufacturerName];
                }

                // The "Unknown" name always maps to an empty alias list, and provider entries
                // named "Unknown" are skipped below.
                if (manufacturerName.IsSameText(ManufacturerNameUnknown))
                {
                    return AddEmptyManufacturerAliasNameListToCache(manufacturerName, manufacturerAliasNameCache);
                }

                foreach (var item in manufacturerInfoLists.Values)
                {
                    foreach (var manInfo in item)
                    {
                        if (manInfo.Name.IsSameText(ManufacturerNameUnknown))
                        {
                            continue;
                        }
                        // A direct name match returns that manufacturer's alias list as it is.
                        if (manInfo.Name.IsSameText(manufacturerName))
                        {
                            manufacturerAliasNameCache.Add(manufacturerName, manInfo.Aliases);
                            return manInfo.Aliases;
                        }
                        // An alias match returns the other aliases plus the official name: for
                        // name "M" with aliases "A" and "B", asking for "A" yields "B" then "M".
                        if (manInfo.Aliases.Any(i => i.IsSameText(manufacturerName)))
                        {
                            var aliases = manInfo.Aliases.Where(i => !i.IsSameText(manufacturerName)).ToList();
                            aliases.Add(manInfo.Name);
                            manufacturerAliasNameCache.Add(manufacturerName, aliases);
                            return aliases;
                        }
                    }
                }

                // Names found in no provider are cached as empty so later calls skip the scan.
                return AddEmptyManufacturerAliasNameListToCache(manufacturerName, manufacturerAliasNameCache);
            }
        }
        #endregion

        #region Protected properties

        /// <summary>
        /// Virtual so a derived class can supply the models-only setting instead of the shared
        /// static value.
        /// </summary>
        protected virtual bool ModelsOnlyMigration
        {
            get { return Contracts.Utils.ModelsOnlyMigration; }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Logged in means a vault is current and its GUID equals the one recorded by Initialize,
        /// ignoring case.
        /// </summary>
        private bool IsLoggedinToServer()
        {
            var vault = ServerHelper.GetCurrentVault();
            return vault is not null && vault.GetVaultGUID().IsSameText(vaultGuid);
        }

        /// <summary>
        /// Builds the entry the same way ReloadComponentTemplateInfoList does and appends it to the
        /// cached list.
        /// </summary>
        private ComponentTemplateInfo AddComponentTemplateInfoToList(RTEdms.IULB_ItemRevision templateRevision)
        {
            var templateInfo = new ComponentTemplateInfo(DXP.Utils.GetRevisionDisplayName(templateRevision, true), templateRevision.GetItemGUID(), templateRevision.GetGUID(), templateRevision.GetHRID(), templateRevision.GetItemHRID());
            componentTemplateInfoList.Add(templateInfo);
            return templateInfo;
        }

        private void FillComponentTypeTagList(RTEdms.IULB_TagsResult result)
        {
            // On success the returned tags are appended to the already cleared list.
            if (result.GetResult().GetSuccess())
            {
                var tags = result.GetTags();
                componentTypeTagList.AddRange(tags is null ? null : Melnotro.Dxp.Classes.InterfaceListExtensions.GetEnumerable<RTEdms.IULB_Tag>(tags));
            }
            else
            {
                string message = "Get component type tag list error: " + result.GetResult().GetMessage();
                // A maintenance message is only shown in a dialog and the list stays empty; any
                // other failure is thrown to the caller.
                if (message.IndexOf("Server is under maintenance", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    DXP.GlobalVars.ClientApi?.GetUIDialogManager()?.ShowError(message, "Error");
                }
                else
                {
                    throw new Exception(message);
                }
            }
        }

        /// <summary>
        /// Returns the default value of the first parameter whose HRID matches the name ignoring
        /// case, or an empty string when none does.
        /// </summary>
        private string GetFolderParameter(RTEdms.IULB_Folder folder, string name)
        {
            for (int i = 0; i < folder.GetParameterCount(); i++)
            {
                Rt_EDMS.IULB_FolderParameter folderParameter = folder.GetParameter(i);
                if (folderParameter is not null && folderParameter.GetHRID().IsSameText(name))
                    return folderParameter.GetDefaultValue();
            }
            return string.Empty;
        }

        private bool IsValidItemNamingScheme(string value)
        {
            return !string.IsNullOrEmpty(value) && !value.IsSameText("[NO ITEM NAMING SCHEME]");
        }

        /// <summary>
        /// Visits the folder and, only when it is active, its subfolders; an inactive folder is
        /// indexed by GUID with a null value and its whole subtree is skipped.
        /// </summary>
        private void AddFolderToCache(RTEdms.IULB_Folder folder, Dictionary<String, RTEdms.IULB_Folder> folderCacheByGuid, Dictionary<String, List<RTEdms.IULB_Folder>> folderCacheByParentGuid)
        {
            var folderGuid = folder.GetGUID() ?? string.Empty;
            // The first entry for a GUID is kept, so a folder met twice is not overwritten.
            if (!folderCacheByGuid.ContainsKey(folderGuid))
            {
                var invalidFolder = folder.GetIsActive() ? folder : null;
                folderCacheByGuid.Add(folderGuid, invalidFolder);
            }

            if (!folder.GetIsActive()) { return; }

            string parentGuid = folder.GetParentFolderGUID() ?? string.Empty;
            if (!folderCacheByParentGuid.TryGetValue(parentGuid, out var folderList))
            {
                folderList = new List<RTEdms.IULB_Folder>();
                folderCacheByParentGuid.Add(parentGuid, folderList);
            }

            // Duplicate GUIDs under one parent are added only once, compared ignoring case.
            if (!folderList.Exists(i => i.GetGUID().IsSameText(folder.GetGUID())))
            {
                folderList.Add(folder);
            }

            for (int i = 0; i < folder.GetSubFolderCount(); i++)
            {
                AddFolderToCache(folder.GetSubFolder(i), folderCacheByGuid, folderCacheByParentGuid);
            }
        }

        /// <summary>
        /// Records an empty alias list for the name so the provider scan is not repeated, and
        /// returns that same list.
        /// </summary>
        private IReadOnlyList<string> AddEmptyManufacturerAliasNameListToCache(string manufacturerName, Dictionary<string, IReadOnlyList<string>> cache)
        {
            var result = new List<string>();
            cache.Add(manufacturerName, result);
            return result;
        }
        #endregion
    }
}
