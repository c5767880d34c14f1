/*
 * Builds preview and detail objects for components stored in a vault, and loads component
 * templates from revision files. The public async wrappers push synchronous vault lookups onto the
 * thread pool. GetComponentDetails fetches a revision, the lifecycle state list and the revision's
 * child links, then passes the linked revisions to the footprint, symbol and simulation builders.
 * Each preview carries lazily started file lookups that find the revision's folder through the
 * shared RevisionCachingService, falling back to a search by extension. Template loading reads
 * JSON from revision folders, then resolves component type GUIDs to tag names in one batched
 * query.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes.DXP;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.CachingClients;
using Melnotro.Sdk.DxpAppServer.Extentions;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Newtonsoft.Json;
using Melnotro.Edp.Search.Common.AFS.ComponentTemplates;
using Melnotro.Sdk.DxpAppServer.Common;

namespace Melnotro.Edp.Search.Common.AFS
{
    public class AfsComponentService : IAfsComponentService
    {
        /// <summary>
        /// Extension used both to build the expected template file name and as the fallback search
        /// pattern in GetFileInfoAsync.
        /// </summary>
        private const string ComponentTemplateFileExtension = ".cmpt";

        private const string ComponentTemplateFilePattern = "*.cmpt";

        /// <summary>
        /// Shared request options that ask the vault to include all parameters on returned
        /// revisions. They are reused by GetRevisions and GetRevisionsByItemIds.
        /// </summary>
        private static readonly VaultRequestOptions withParameters = new VaultRequestOptions(VaultRequestOption.FilterAllParameters);

        /// <summary>
        /// Shared request options that ask for item revisions to be included, so that item queries
        /// come back with their Revisions list filled in.
        /// </summary>
        private static readonly VaultRequestOptions withRevisions = new VaultRequestOptions(VaultRequestOption.FilterItemRevisions);

        /// <summary>
        /// Maps a revision's content type GUID to the OtherModelType shown for it. GetOtherPreviews
        /// uses this map both as the filter and as the lookup, so a content type absent here
        /// produces no OtherModel. Keys are compared with the default ordinal, case-sensitive
        /// string comparer.
        /// </summary>
        private static readonly Dictionary<string, OtherModelType> OtherModelContentTypeToEnum
            = new Dictionary<string, OtherModelType>
            {
                { VaultSchemaCLW.SimulationModelType().GUID, OtherModelType.IC },
                { VaultSchemaCLW.Model3DType().GUID, OtherModelType.Model3D }
            };

        /// <summary>
        /// JSON members that have no matching property on the target type are ignored rather than
        /// causing an error, so template files may carry extra fields.
        /// </summary>
        private static readonly JsonSerializerSettings serializerSettings = new JsonSerializerSettings
        {
            MissingMemberHandling = MissingMemberHandling.Ignore
        };

        /// <summary>
        /// Cache of revision folders on local disk. Every file path this class returns for
        /// previews, datasheets and templates is resolved under the folder this service reports.
        /// </summary>
        protected IRevisionCachingService RevisionCachingService { get; set; }

        public AfsComponentService(ISpecialFolderProvider specialFolderProvider)
        {
            // The cache is rooted in the all-users application data folder supplied by the
            // provider, so every instance created with the same provider shares one on-disk cache.
            this.RevisionCachingService = new RevisionFileCachingService(specialFolderProvider.GetMelnotroAllUserApplicationData());
        }

        /// <summary>
        /// Each of these async wrappers runs the matching synchronous method on a thread pool
        /// thread via Task.Run, so a caller on a UI thread is not blocked by the vault round trips.
        /// </summary>
        public Task<ComponentDetails> GetRevisionDetailsAsync(VaultClient vaultClient, string revisionGuid)
        {
            return Task.Run(() => GetComponentDetails(vaultClient, revisionGuid));
        }

        public Task<ALU_ItemRevision> GetRevisionAsync(VaultClient vaultClient, string revisionGuid)
        {
             return Task.Run(() => GetRevision(vaultClient, revisionGuid));
        }

        public Task<ALU_ItemRevision> GetItemEffectiveRevisionAsync(VaultClient vaultClient, string itemGuid)
        {
            return Task.Run(() => GetEffectiveItemRevision(vaultClient, itemGuid));
        }

        public Task<List<(ALU_ItemRevisionLink, ALU_ItemRevision)>> GetChildRevisionLinksWithRevisionsAsync(VaultClient vaultClient, string revisionGuid)
        {
            return Task.Run(() => GetChildRevisionLinksWithRevisions(vaultClient, revisionGuid));
        }

        public Task<string> GetDataSheetPathAsync(VaultClient vaultClient, string itemGuid, string dataSheetFileName)
        {
            return Task.Run(() => GetDatasheetPath(vaultClient, itemGuid, dataSheetFileName));
        }

        public Task<VaultItemLinkList> GetItemLinksAsync(VaultClient vaultClient, string itemGuid)
        {
            return Task.Run(() => GetItemLinks(vaultClient, itemGuid));
        }

        public Task<_ALU_LifeCycleStateList> GetLifecycleStatesAsync(VaultClient vaultClient)
        {
            return Task.Run(() => GetLifecycleStates(vaultClient));
        }

        public Task<ALU_Folder> GetFolderForPlacementAsync(VaultClient vaultClient, string folderGuid)
        {
            return Task.Run(() => GetFolderForPlacement(vaultClient, folderGuid));
        }

        public Task<ALU_Folder> GetFolderAsync(VaultClient vaultClient, string folderGuid)
        {
            return Task.Run(() => GetFolder(vaultClient, folderGuid));
        }

        public VaultItemLinkList GetItemLinks(VaultClient client, string itemGuid)
        {
            // Single quotes in the GUID are doubled before it is placed in the filter, so an input
            // like a'b becomes a''b and stays one quoted literal inside the IN clause.
            return client.GetItemLinks($"ParentItemGUID IN('{itemGuid?.Replace("'", "''")}')", new VaultRequestOptions(VaultRequestOption.FilterLink));
        }

        public _ALU_LifeCycleStateList GetLifecycleStates(VaultClient vaultClient)
        {
            // Lifecycle states are requested through the client's memory-cache helper. Every
            // preview builder and GetLifeCycleInfo reads HRIDs and colours from this list.
            return vaultClient.ExecuteWithMemCache(m => m.GetLifeCycleStates(new List<string>(), null));
        }

        public RevisionInfoDto GetRevisionInfo(VaultClient vaultClient, ALU_ItemRevision revision, _ALU_LifeCycleStateList lifeCycleStates)
        {
            // Resolves the state's HRID and text colour from the supplied list. A missing list or
            // an unknown state GUID yields "unknown" and colour 0.
            return new RevisionInfoDto
            {
                RevisionGuid = revision.GUID,
                RevisionId = revision.RevisionId,
                LifeCycleStateHrid = GetRevisionLifecycleStateHrid(lifeCycleStates, revision.LifeCycleStateGUID),
                LifeCycleStateColor = GetRevisionLifecycleStateColor(lifeCycleStates, revision.LifeCycleStateGUID),
                FolderId = revision.FolderGUID
            };
        }

        public List<SchPreview> GetSymbols(VaultClient vaultClient, List<ALU_ItemRevision> revisions, _ALU_LifeCycleStateList lifeCycleStates)
        {
            var result = new List<SchPreview>();
            // Only revisions whose content type is the schematic symbol type become previews;
            // every other revision in the list is skipped.
            foreach (var revision in revisions.Where(m => m.ContentTypeGUID == VaultSchemaCLW.SchSymbolType().GUID))
            {
                // One Lazy task is shared by both the path and the pattern. Nothing touches the
                // disk until a consumer first reads either value, and the folder lookup then runs
                // once, since Lazy's default thread-safe mode creates the task only one time.
                var info = new Lazy<Task<(string, string)>>(() => GetFileInfoAsync(vaultClient, revision, ".SchLib"));
                var filePath = new Lazy<Task<string>>(async () => (await info.Value.ConfigureAwait(false)).Item1);
                var pattern = new Lazy<Task<string>>(async () => (await info.Value.ConfigureAwait(false)).Item2);
                result.Add(new SchPreview
                {
                    Description = revision.Description,
                    DisplayName = revision.HRID,
                    FilePath = filePath,
                    Guid = revision.GUID,
                    Name = revision.HRID,
                    Pattern = pattern,
                    RevisionInfo = new RevisionInfoDto
                    {
                        RevisionGuid = revision.GUID,
                        RevisionId = revision.RevisionId,
                        LifeCycleStateHrid = GetRevisionLifecycleStateHrid(lifeCycleStates, revision.LifeCycleStateGUID),
                        LifeCycleStateColor = GetRevisionLifecycleStateColor(lifeCycleStates, revision.LifeCycleStateGUID),
                        FolderId = revision.FolderGUID
                    }
                });
            }

            return result;
        }

        /// <summary>
        /// Takes revisions paired with their link's Data string, because the footprint index,
        /// default flag and pin map live on the link rather than on the revision.
        /// </summary>
        public List<PcbPreview> GetFootprints(VaultClient vaultClient, List<(ALU_ItemRevision, string)> revisionsEx, _ALU_LifeCycleStateList lifeCycleStates)
        {
            var result = new List<PcbPreview>();
            foreach (var (revision, data) in revisionsEx)
            {
                // The content type is tested inside the loop rather than with Where, because the
                // input is a tuple list and the data half must stay paired with its revision.
                if (revision.ContentTypeGUID == VaultSchemaCLW.PCBFootprintType().GUID)
                {
                    var info = new Lazy<Task<(string, string)>>(() => GetFileInfoAsync(vaultClient, revision, ".PcbLib"));
                    var filePath = new Lazy<Task<string>>(async () => (await info.Value.ConfigureAwait(false)).Item1);
                    var pattern = new Lazy<Task<string>>(async () => (await info.Value.ConfigureAwait(false)).Item2);
                    var preview = new PcbPreview
                    {
                        Description = revision.Description,
                        FilePath = filePath,
                        Guid = revision.GUID,
                        Name = revision.Comment,
                        Pattern = pattern,
                        RevisionInfo = new RevisionInfoDto
                        {
                            RevisionGuid = revision.GUID,
                            RevisionId = revision.RevisionId,
                            LifeCycleStateHrid = GetRevisionLifecycleStateHrid(lifeCycleStates, revision.LifeCycleStateGUID),
                            LifeCycleStateColor = GetRevisionLifecycleStateColor(lifeCycleStates, revision.LifeCycleStateGUID),
                            FolderId = revision.FolderGUID
                        },
                    };

                    // Link data is optional. When it is null or empty, the preview keeps whatever
                    // defaults PcbPreview gives IsDefault, Index and PinMap.
                    if (!string.IsNullOrEmpty(data))
                    {
                        // Expects JSON shaped like
                        // {"Footprint":{"FootprintIndex":2,"IsDefaultFootprint":true,"PinMapAsString":"..."}}.
                        // Newtonsoft matches these property names case-insensitively by default.
                        var footprintInfo = JsonConvert.DeserializeObject<FootprintLinkData>(data);
                        if (footprintInfo?.Footprint != null)
                        {
                            preview.IsDefault = footprintInfo.Footprint.IsDefaultFootprint;
                            preview.Index = footprintInfo.Footprint.FootprintIndex;
                            preview.PinMap = footprintInfo.Footprint.PinMapAsString;
                        }
                    }

                    result.Add(preview);
                }
            }

            // OrderBy is stable, so footprints that share an Index keep the order in which the
            // links arrived. For example, indexes 2, 0, 2 come out as 0, 2, 2 with the two 2s in
            // their input order.
            return result.OrderBy(fp => fp.Index).ToList();
        }

        public List<SimPreview> GetSimulations(VaultClient vaultClient, List<ALU_ItemRevision> revisions, _ALU_LifeCycleStateList lifeCycleStates)
        {
            var result = new List<SimPreview>();
            // Simulation previews take the HRID as Name and the Comment as DisplayName, while
            // symbols use the HRID for both.
            foreach (var revision in revisions.Where(m => m.ContentTypeGUID == VaultSchemaCLW.SimulationModelType().GUID))
            {
                var info = new Lazy<Task<(string, string)>>(() => GetFileInfoAsync(vaultClient, revision, ".SimModel"));
                var filePath = new Lazy<Task<string>>(async () => (await info.Value.ConfigureAwait(false)).Item1);
                var pattern = new Lazy<Task<string>>(async () => (await info.Value.ConfigureAwait(false)).Item2);
                result.Add(new SimPreview
                {
                    Description = revision.Description,
                    DisplayName = revision.Comment,
                    FilePath = filePath,
                    Guid = revision.GUID,
                    Name = revision.HRID,
                    Pattern = pattern,
                    RevisionInfo = new RevisionInfoDto
                    {
                        RevisionGuid = revision.GUID,
                        RevisionId = revision.RevisionId,
                        LifeCycleStateHrid = GetRevisionLifecycleStateHrid(lifeCycleStates, revision.LifeCycleStateGUID),
                        LifeCycleStateColor = GetRevisionLifecycleStateColor(lifeCycleStates, revision.LifeCycleStateGUID),
                        FolderId = revision.FolderGUID
                    },
                });
            }

            return result;
        }

        public List<SchPreview> GetHarnessConnectivities(VaultClient vaultClient, List<ALU_ItemRevision> revisions, _ALU_LifeCycleStateList lifeCycleStates)
        {
            var result = new List<SchPreview>();
            // Harness connectivity revisions reuse SchPreview with IsHarnessConnectivity set, and
            // they look for the .HarnessLib extension instead of .SchLib.
            foreach (var revision in revisions.Where(m => m.ContentTypeGUID == VaultSchemaCLW.HarnessConnectivityType().GUID))
            {
                var info = new Lazy<Task<(string, string)>>(() => GetFileInfoAsync(vaultClient, revision, ".HarnessLib"));
                var filePath = new Lazy<Task<string>>(async () => (await info.Value.ConfigureAwait(false)).Item1);
                var pattern = new Lazy<Task<string>>(async () => (await info.Value.ConfigureAwait(false)).Item2);
                result.Add(new SchPreview
                {
                    IsHarnessConnectivity = true,
                    Description = revision.Description,
                    FilePath = filePath,
                    Guid = revision.GUID,
                    Name = revision.HRID,
                    Pattern = pattern,
                    RevisionInfo = new RevisionInfoDto
                    {
                        RevisionGuid = revision.GUID,
                        RevisionId = revision.RevisionId,
                        LifeCycleStateHrid = GetRevisionLifecycleStateHrid(lifeCycleStates, revision.LifeCycleStateGUID),
                        LifeCycleStateColor = GetRevisionLifecycleStateColor(lifeCycleStates, revision.LifeCycleStateGUID),
                        FolderId = revision.FolderGUID
                    }
                });
            }

            return result;
        }

        public List<Preview> GetHarnessLayouts(VaultClient vaultClient, List<ALU_ItemRevision> revisions, _ALU_LifeCycleStateList lifeCycleStates)
        {
            var result = new List<Preview>();
            foreach (var revision in revisions.Where(m => m.ContentTypeGUID == VaultSchemaCLW.HarnessLayoutType().GUID))
            {
                // Harness layouts look for a .PcbLib file and are returned as a plain Preview,
                // without the footprint-specific fields.
                var info = new Lazy<Task<(string, string)>>(() => GetFileInfoAsync(vaultClient, revision, ".PcbLib"));
                var filePath = new Lazy<Task<string>>(async () => (await info.Value.ConfigureAwait(false)).Item1);
                var pattern = new Lazy<Task<string>>(async () => (await info.Value.ConfigureAwait(false)).Item2);
                result.Add(new Preview
                {
                    Description = revision.Description,
                    FilePath = filePath,
                    Guid = revision.GUID,
                    Name = revision.HRID,
                    Pattern = pattern,
                    RevisionInfo = new RevisionInfoDto
                    {
                        RevisionGuid = revision.GUID,
                        RevisionId = revision.RevisionId,
                        LifeCycleStateHrid = GetRevisionLifecycleStateHrid(lifeCycleStates, revision.LifeCycleStateGUID),
                        LifeCycleStateColor = GetRevisionLifecycleStateColor(lifeCycleStates, revision.LifeCycleStateGUID),
                        FolderId = revision.FolderGUID
                    }
                });
            }

            return result;
        }

        public List<OtherModel> GetOtherPreviews(VaultClient vaultClient, List<ALU_ItemRevision> revisions, _ALU_LifeCycleStateList lifeCycleStates)
        {
            var otherModels = new List<OtherModel>();
            // The map's keys act as the filter here. A simulation model revision therefore appears
            // both here as OtherModelType.IC and in GetSimulations when both are called on the
            // same list.
            foreach (var revision in revisions.Where(m => OtherModelContentTypeToEnum.ContainsKey(m.ContentTypeGUID)))
            {
                // OtherModel entries carry no file lookups, only the type, the revision comment
                // and the revision info.
                otherModels.Add(new OtherModel
                {
                    Type = OtherModelContentTypeToEnum[revision.ContentTypeGUID],
                    Name = revision.Comment,
                    RevisionInfo = new RevisionInfoDto
                    {
                        RevisionGuid = revision.GUID,
                        RevisionId = revision.RevisionId,
                        LifeCycleStateHrid = GetRevisionLifecycleStateHrid(lifeCycleStates, revision.LifeCycleStateGUID),
                        LifeCycleStateColor = GetRevisionLifecycleStateColor(lifeCycleStates, revision.LifeCycleStateGUID),
                        FolderId = revision.FolderGUID
                    }
                });
            }

            return otherModels;
        }

        public bool IsRevisionFileCacheExists(string serverGuid, string revisionGuid)
        {
            // Reports whether the shared on-disk cache already holds this revision's folder for
            // the given server, without contacting the vault.
            return RevisionCachingService.IsRevisionCacheExists(serverGuid, revisionGuid);
        }

        public async Task<IList<ComponentTemplateDescriptor>> SearchComponentTemplateGuidsAsync(VaultClient vaultClient)
        {
            // Selects every item whose content type is the component template type. Only the GUID
            // is inserted, and it comes from the schema rather than from caller input.
            string itemsFilter = $"CONTENTTYPEGUID='{VaultSchemaCLW.ComponentTemplateType().GUID}'";
            VaultItemList items = await Task.Factory.StartNew(() => vaultClient.GetItems(itemsFilter, withRevisions)).ConfigureAwait(false);
            // For each item, takes the first revision in its list that has a release date later
            // than DateTime.MinValue. Items with no such revision are dropped, so the result lists
            // only released templates, in item order.
            var releasedComponentTemplates = items
                .Select(item => item.Revisions
                    .FirstOrDefault(rev => rev.ReleaseDate > DateTime.MinValue))
                .Where(r => r != null)
                .Select(r => new ComponentTemplateDescriptor(r.Comment, r.GUID, r.HRID));
            return releasedComponentTemplates.ToList();
        }

        public async Task<IList<ComponentTemplate>> DownloadComponentTemplatesAsync(VaultClient client, IEnumerable<ComponentTemplateDescriptor> descriptors, string revisionCachingServiceBasePath)
        {
            // The descriptors are materialised once so that index i in the downloaded results
            // lines up with descriptorsList[i]; Task.WhenAll returns results in the order of its
            // input tasks.
            var descriptorsList = descriptors.ToList();
            var result = await Task.WhenAll(descriptorsList
                .Select(descriptor => DownloadAndExtractComponentTemplate(client, descriptor.RevisionGuid, descriptor.Hrid, revisionCachingServiceBasePath)))
                .ConfigureAwait(false);
            // Collects the first component type GUID of every downloaded template, skipping failed
            // downloads and empty values, so the tag names can be fetched in a single query.
            var componentTypes = result.Select(item => item?.ComponentTypes?.FirstOrDefault()?.DefaultValue).Where(id => !string.IsNullOrEmpty(id)).ToList();
            var componentTypeTags = await GetComponentTypeNamesAsync(client, componentTypes).ConfigureAwait(false);
            // Failed downloads stay as null slots until the end, which keeps the indexes aligned
            // for naming. For example, with three descriptors where the second fails, templates 0
            // and 2 get names from descriptors 0 and 2, and two templates are returned.
            for (int i = 0; i < result.Length; ++i)
            {
                if (result[i] != null)
                {
                    result[i].Name = descriptorsList[i].Name;
                    // Type GUID and name are set only when the GUID resolved to a tag. An
                    // unmatched GUID leaves both properties untouched. The tag lookup ignores
                    // case.
                    if (result[i].ComponentTypes?.FirstOrDefault() is { } componentType &&
                        componentType.DefaultValue != null &&
                        componentTypeTags.TryGetValue(componentType.DefaultValue, out var tag))
                    {
                        result[i].ComponentTypeGuid = componentType.DefaultValue;
                        result[i].ComponentTypeName = tag;
                    }
                }
            }
            return result.Where(item => item != null).ToList();
        }

        private static async Task<ComponentTemplate> DownloadAndExtractComponentTemplate(
            VaultClient client, string revisionGuid, string fileName, string basePath)
        {
            try
            {
                // A separate caching service is built for each call, rooted at the caller's base
                // path instead of the instance's shared cache.
                IRevisionCachingService rcs = new RevisionFileCachingService(basePath);
                string revisionFolderPath = await rcs.GetRevisionFolderPathAsync(client, revisionGuid);

                // Reads the first file found in the revision's Released subfolder, whatever its
                // extension, and treats it as the template JSON.
                var releasedItems = Directory.EnumerateFiles(Path.Combine(revisionFolderPath, "Released")).ToList();
                // An empty Released folder produces null. A missing folder makes EnumerateFiles
                // throw, which the catch below also turns into null.
                if(!releasedItems.Any())
                {
                    return null;
                }
                else
                {
                    var componentTemplateText = File.ReadAllText(releasedItems.First());
                    var componentTemplate = JsonConvert.DeserializeObject<ComponentTemplate>(componentTemplateText, serializerSettings);
                    return componentTemplate;
                }
            }
            catch
            {
                return null;
            }
        }

        private ComponentDetails GetComponentDetails(VaultClient vaultClient, string revisionGuid)
        {
            // The preview lists start empty, so callers get non-null lists even when the revision
            // is missing or has no links. RevisionInfo stays unset when the revision is not found.
            var details = new ComponentDetails
            {
                Footprints = new List<PcbPreview>(),
                Symbols = new List<SchPreview>(),
                Simulations = new List<SimPreview>(),
            };
            var revision = GetRevision(vaultClient, revisionGuid);
            if (revision == null)
            {
                return details;
            }

            var lifeCycleStates = GetLifecycleStates(vaultClient);
            details.RevisionInfo = GetRevisionInfo(vaultClient, revision, lifeCycleStates);

            // Child links are fetched once and then reused. Footprints receive each revision
            // together with its link Data, while symbols and simulations need only the revisions.
            var links = GetChildRevisionLinksWithRevisions(vaultClient, revisionGuid);
            if(!links.Any())
            {
                return details;
            }
            var linksEx = links.Select(t => (t.Item2, t.Item1.Data)).ToList();
            details.Footprints = GetFootprints(vaultClient, linksEx, lifeCycleStates);
            var revisions = links.Select(t => t.Item2).ToList();
            details.Symbols = GetSymbols(vaultClient, revisions, lifeCycleStates);
            details.Simulations = GetSimulations(vaultClient, revisions, lifeCycleStates);

            return details;
        }

        public LifeCycleInfoDto GetLifeCycleInfo(VaultClient vaultClient, string lifeCycleStateGuid)
        {
            // These defaults are returned when the state list is missing or has no entry with this
            // GUID.
            string hrid = "unknown";
            uint textColor = 0;
            var lifeCycleStates = GetLifecycleStates(vaultClient);
            var lifeCycleState = lifeCycleStates?.FirstOrDefault(m => m.GUID == lifeCycleStateGuid);
            if (lifeCycleState != null)
            {
                hrid = lifeCycleState.HRID;
                // TextColor is parsed as hexadecimal with invariant culture, so "FF0000" becomes
                // 16711680. An unparsable value leaves textColor at 0.
                if (uint.TryParse(lifeCycleState?.TextColor, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var color))
                {
                    textColor = color;
                }
            }
            return new LifeCycleInfoDto(hrid, textColor);
        }

        private string GetRevisionLifecycleStateHrid(_ALU_LifeCycleStateList lifeCycleStates, string lifeCycleStateGuid)
        {
            string result = "unknown";
            if (lifeCycleStates == null)
            {
                return result;
            }

            // States are matched by ordinal string equality on GUID. The first match wins if GUIDs
            // repeat.
            var lifeCycleState = lifeCycleStates.FirstOrDefault(m => m.GUID == lifeCycleStateGuid);
            if (lifeCycleState != null)
            {
                return lifeCycleState.HRID;
            }

            return result;
        }

        public uint GetRevisionLifecycleStateColor(_ALU_LifeCycleStateList lifeCycleStates, string lifeCycleStateGuid)
        {
            uint result = 0;
            if (lifeCycleStates == null)
            {
                return result;
            }

            // TryParse sets result to 0 whenever it fails, including when no state matches and the
            // argument is null, so the return value is 0 in every failure case. For example,
            // "00FF00" yields 65280.
            uint.TryParse(lifeCycleStates.FirstOrDefault(m => m.GUID == lifeCycleStateGuid)?.TextColor,
                NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result);
            return result;
        }

        /// <summary>
        /// Returns the expected file path and a display pattern for a revision. The first choice is
        /// Released/&lt;encoded comment&gt;&lt;extension&gt; in the revision's cached folder, with
        /// the raw comment as the pattern.
        /// </summary>
        private async Task<(string, string)> GetFileInfoAsync(VaultClient vaultClient, ALU_ItemRevision m, string fileExtension)
        {
            var revisionFolderPath = await this.RevisionCachingService.GetRevisionFolderPathAsync(vaultClient, m.GUID).ConfigureAwait(false);
            // The comment is encoded before it is used as a file name, since comments can contain
            // characters that are not allowed in paths. The unencoded comment is still used as the
            // pattern.
            var name = FileNameEncoder.EncodeIllegalFileNameCharacters(m.Comment);
            var filePath = Path.Combine(revisionFolderPath, "Released", name + fileExtension);
            var pattern = m.Comment;
            // If the expected file is absent, the whole revision folder is searched recursively
            // for any file with this extension, and the pattern becomes that file's name without
            // its extension. If nothing is found, the original missing path and the comment are
            // returned unchanged.
            if (!File.Exists(filePath) && TryFindFile(revisionFolderPath, fileExtension, true, out string clwFilePath))
            {
                filePath = clwFilePath;
                pattern = Path.GetFileNameWithoutExtension(clwFilePath);
            }

            return (filePath, pattern);
        }

        /// <summary>
        /// Returns the first matching file in the order the file system enumerates them, so when
        /// several files share the extension, which one is chosen is not defined here. A missing
        /// folder makes EnumerateFiles throw rather than return false.
        /// </summary>
        private bool TryFindFile(string folderPath, string fileExtension, bool recursive, out string filePath)
        {
            string pattern = "*" + fileExtension;
            SearchOption searchOption = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            filePath = Directory.EnumerateFiles(folderPath, pattern, searchOption).FirstOrDefault();

            return !string.IsNullOrEmpty(filePath);
        }

        private string GetDatasheetPath(VaultClient vaultClient, string itemGuid, string dataSheetFilename)
        {
            // The datasheet is read from the item's effective revision rather than from a specific
            // revision.
            var revision = vaultClient.GetItemByGuid(itemGuid, withRevisions).EffectiveRevision();
            if (revision == null)
            {
                return string.Empty;
            }

            // Blocks on the async folder lookup; this method runs on a pool thread via
            // GetDataSheetPathAsync.
            var revisionFolderPath = this.RevisionCachingService.GetRevisionFolderPathAsync(vaultClient, revision.GUID).Result;
            if (string.IsNullOrEmpty(revisionFolderPath))
            {
                return string.Empty;
            }

            string datasheetPath = Path.Combine(revisionFolderPath, "Released", dataSheetFilename);
            if (!File.Exists(datasheetPath))
            {
                return string.Empty;
            }

            return datasheetPath;
        }

        private ALU_ItemRevision GetRevision(VaultClient vaultClient, string revisionGuid)
        {
            // Goes through the batch path with a single GUID and returns null when the vault
            // returns no revision.
            return GetRevisions(vaultClient, new List<string> { revisionGuid }).FirstOrDefault();
        }

        private List<ALU_ItemRevision> GetRevisions(VaultClient vaultClient, List<string> revisionGuids)
        {
            // The cache helper works with object keys, so the GUID strings are boxed into a list
            // and cast back to strings inside the fetch delegate.
            var guidsAsObjects = new List<object>();
            guidsAsObjects.AddRange(revisionGuids);

            // The key selector reads the GUID of each returned revision. The fetch delegate
            // requests the revisions for the GUIDs it is given, including all their parameters.
            return vaultClient.ExecuteWithMemCache(guidsAsObjects, obj => ((ALU_ItemRevision)obj).GUID, (client, guids)
               => client.GetItemRevisions(guids.Select(m => (string)m).ToList(), withParameters));
        }

        private ALU_ItemRevision GetEffectiveItemRevision(VaultClient vaultClient, string itemGuid)
        {
            var revisions = this.GetRevisionsByItemIds(vaultClient, new List<string> { itemGuid });
            // Takes the revision with the latest ReleaseDate as the effective one. It returns null
            // when the item has no revisions.
            return revisions.OrderByDescending(item => item.ReleaseDate).FirstOrDefault();
        }

        private List<ALU_ItemRevision> GetRevisionsByItemIds(VaultClient vaultClient, List<string> itemGuids)
        {
            var guidsAsObjects = new List<object>();
            guidsAsObjects.AddRange(itemGuids);

            return vaultClient.ExecuteWithMemCache(guidsAsObjects, obj => ((ALU_ItemRevision)obj).GUID, (client, guids)
                => client.GetItemRevisionsByItemIds(guids.Select(m => (string)m).ToList(), withParameters));
        }

        private List<(ALU_ItemRevisionLink, ALU_ItemRevision)> GetChildRevisionLinksWithRevisions(VaultClient vaultClient, string revisionGuid)
        {
            var result = new List<(ALU_ItemRevisionLink, ALU_ItemRevision)> ();
            // An empty or null GUID returns an empty list without any vault call.
            if (string.IsNullOrEmpty(revisionGuid))
            {
                return result;
            }

            // Quotes are doubled so the GUID cannot end the quoted literal in the filter string.
            var escapedRevisionGuid = revisionGuid.Replace("'", "''");
            var vaultLinks = vaultClient.ExecuteWithMemCache(m => m.GetItemRevisionLinks($"PARENTITEMREVISIONGUID IN ('{escapedRevisionGuid}')", null));
            var links = new List<ALU_ItemRevisionLink>();
            foreach (var l in vaultLinks)
            {
                // Each raw vault link is copied into a new ALU_ItemRevisionLink through CastToALU,
                // which takes the target by ref as an ALU_Object and is then cast back.
                ALU_Object link = new ALU_ItemRevisionLink();
                l.CastToALU(ref link);
                links.Add((ALU_ItemRevisionLink)link);
            }

            var revisionGuids = links.Select(link => link.ChildItemRevisionGUID).ToList();
            if (!revisionGuids.Any())
            {
                return result;
            }

            // All child revisions are fetched in one batched request rather than one request per
            // link.
            var revisions = this.GetRevisions(vaultClient, revisionGuids);
            // Pairs are built in link order, matched by exact ordinal GUID equality. Links whose
            // child revision did not come back are dropped, so the result can be shorter than the
            // link list.
            foreach (var link in links)
            {
                var revision = revisions.FirstOrDefault(rev => string.Equals(link.ChildItemRevisionGUID, rev.GUID));
                if (revision != null)
                {
                    result.Add((link, revision));
                }
            }

            return result;
        }

        /// <summary>
        /// Walks up the folder tree from the given folder and returns the first folder, itself
        /// included, that has a parameter whose HRID starts with the ConfigureVisibilityOnAdd name
        /// and whose DefaultValue is exactly "True". It returns null if no folder qualifies.
        /// </summary>
        private ALU_Folder GetFolderForPlacement(VaultClient vaultClient, string folderGuid)
        {
            ALU_Folder folder = null;
            while(!string.IsNullOrEmpty(folderGuid))
            {
                var guid = folderGuid;
                // Each step fetches one folder by GUID through the memory-cache helper, using an
                // IN clause built from the single GUID.
                var vaultFolder = vaultClient.ExecuteWithMemCache(new List<object>() { guid }, obj => ((VaultFolder)obj).GUID, (client, guids)
                    => client.GetFolders(DatabaseExtensions.GenerateSqlInClause(guids.Select(m => (string)m), ALU_Object.GUID_PropName))
                    .ToList()).FirstOrDefault();
                if (vaultFolder?.FolderParameters != null)
                {
                    if (vaultFolder.FolderParameters.Any(m => m.HRID.StartsWith(VaultSchemaCLW.Folder.PropNames.ConfigureVisibilityOnAdd)
                        && m.DefaultValue == "True"))
                    {
                        ALU_Object obj = new ALU_Folder();
                        vaultFolder.CastToALU(ref obj);
                        folder = (ALU_Folder)obj;
                        break;
                    }
                }
                // The walk ends when a folder has no parent GUID or when the lookup returns
                // nothing, since a null folder sets folderGuid to null.
                folderGuid = vaultFolder?.ParentFolderGUID;
            }

            return folder;
        }

        private ALU_Folder GetFolder(VaultClient vaultClient, string folderGuid)
        {
            // An empty or null GUID returns null without a vault call. Otherwise the folder is
            // fetched and converted with CastToALU, and null is returned when it is not found.
            if (string.IsNullOrEmpty(folderGuid))
            {
                return null;
            }
            ALU_Folder folder = null;
            var guid = folderGuid;
            var vaultFolder = vaultClient.ExecuteWithMemCache(new List<object>() { guid }, obj => ((VaultFolder)obj).GUID, (client, guids)
                => client.GetFolders(DatabaseExtensions.GenerateSqlInClause(guids.Select(m => (string)m), ALU_Object.GUID_PropName))
                .ToList()).FirstOrDefault();
            if (vaultFolder != null)
            {
                ALU_Object obj = new ALU_Folder();
                vaultFolder.CastToALU(ref obj);
                folder = (ALU_Folder)obj;
            }

            return folder;
        }

        /// <summary>
        /// Works like DownloadComponentTemplatesAsync, but reads .cmpt files from the instance's
        /// shared cache for revisions already in hand, and names each template after its revision's
        /// Comment.
        /// </summary>
        public async Task<IList<ComponentTemplate>> GetComponentTemplatesInfoAsync(VaultClient client, IEnumerable<ALU_ItemRevision> itemRevisions)
        {
            // The revisions are materialised once so that result[i] from Task.WhenAll corresponds
            // to revisionsList[i] when the names are assigned below.
            var revisionsList = itemRevisions.ToList();
            var result = await Task.WhenAll(revisionsList
                .Select(revision => ConvertRevisionFileContent(client, revision)).ToList());
            var componentTypes = result.Where(item => item != null).Select(item => item.ComponentTypes?.FirstOrDefault()?.DefaultValue).Where(id => !string.IsNullOrEmpty(id)).ToList();
            var componentTypeTags = await GetComponentTypeNamesAsync(client, componentTypes).ConfigureAwait(false);
            for (int i = 0; i < result.Length; ++i)
            {
                if (result[i] != null)
                {
                    result[i].Name = revisionsList[i].Comment;
                    if (result[i].ComponentTypes?.FirstOrDefault() is { } componentType &&
                        componentType.DefaultValue != null &&
                        componentTypeTags.TryGetValue(componentType.DefaultValue, out var tag))
                    {
                        result[i].ComponentTypeGuid = componentType.DefaultValue;
                        result[i].ComponentTypeName = tag;
                    }
                }
            }
            return result.Where(item => item != null).ToList();
        }

        private async Task<ComponentTemplate> ConvertRevisionFileContent(VaultClient vaultClient, ALU_ItemRevision itemRevision)
        {
            try
            {
                // The path comes from GetFileInfoAsync. If neither the expected file nor any .cmpt
                // file exists, ReadAllText throws and the method returns null.
                string fileContent = File.ReadAllText((await GetFileInfoAsync(vaultClient, itemRevision, ComponentTemplateFileExtension).ConfigureAwait(false)).Item1);

                var componentTemplate =
                    JsonConvert.DeserializeObject<ComponentTemplate>(fileContent, serializerSettings);
                // Records which revision the template was read from. If the JSON deserialises to
                // null, this assignment throws and the catch returns null.
                componentTemplate.AluRevisionGuid = itemRevision.GUID;

                return componentTemplate;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the raw text of the revision's template file, or null on any failure, including
        /// a missing file or folder.
        /// </summary>
        public async Task<string> GetTemplateFileContent(VaultClient vaultClient, ALU_ItemRevision itemRevision)
        {
            try
            {
                return File.ReadAllText((await GetFileInfoAsync(vaultClient, itemRevision, ComponentTemplateFileExtension).ConfigureAwait(false)).Item1);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static async Task<IDictionary<string, string>> GetComponentTypeNamesAsync(VaultClient client, IReadOnlyCollection<string> guids)
        {
            // Keys ignore case, so a component type GUID stored in a template in a different case
            // still finds its tag.
            var result = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            // An empty GUID list returns an empty dictionary without querying the vault.
            if (!guids.Any())
            {
                return result;
            }
            // Builds a quoted, comma-separated list with quotes doubled. For example, the GUIDs a
            // and b'c become 'a','b''c', and the filter becomes GUID IN ('a','b''c').
            var guidSqlSet = string.Join(",", guids.Select(guid => "'" + guid.Replace("'", "''") + "'"));
            string filter = $"GUID IN ({guidSqlSet})";
            var tags = Task.Factory.StartNew(
                () => client.GetTags(filter, new VaultRequestOptions(VaultRequestOption.FilterEnabledOnly))).ConfigureAwait(false);
            foreach (var tag in await tags)
            {
                // The indexer overwrites existing keys, so duplicate GUIDs in the input or the
                // response leave one entry, holding the last tag's HRID.
                result[tag.GUID] = tag.HRID;
            }
            return result;
        }

        [SuppressMessage("ReSharper", "InconsistentNaming", Justification = "Used for json deserializing.")]
        private class FootprintLinkData
        {
            public Footprint Footprint { get; set; }
        }

        [SuppressMessage("ReSharper", "InconsistentNaming", Justification = "Used for json deserializing.")]
        private class Footprint
        {
            public int FootprintIndex { get; set; }

            public bool IsDefaultFootprint { get; set; }

            public string PinMapAsString { get; set; }
        }
    }
}
