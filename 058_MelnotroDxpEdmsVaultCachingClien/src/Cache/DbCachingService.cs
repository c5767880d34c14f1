/*
 * Caches vault data for one vault and user in a versioned SQLite file under the
 * ComponentPanelCache folder, and reads it back. Folders, folder types, revisions, revision links,
 * tags and lifecycle states are stored as rows that hold a few key columns plus the whole object
 * serialized as UTF-8 JSON, and they are deserialized again on read. Scored documents are instead
 * split into a header row and one parameter row per field, so the repository can filter, sort and
 * page them; on read they are rebuilt from those parameter rows. All access goes through one
 * UnitOfWork created in the constructor, Save forwards to it, and Dispose releases it. The first
 * instance in a process also deletes cache files left by earlier cache versions.
 */
using System; 
using System.Collections.Generic; 
using System.Data; 
using System.Data.SQLite; 
using System.Globalization; 
using System.IO; 
using System.Linq; 
using System.Text; 
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data; 
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models; 
using Melnotro.Dxp.Edms.VaultCachingClient.Interface; 
using Melnotro.Sdk.DxpAppServer; 
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums; 
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response; 
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages; 
using Melnotro.Sdk.DxpAppServer.Extentions; 
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy; 
using Newtonsoft.Json; 

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache
{
    /// <summary>
    /// Implements IDbCachingService on top of a single UnitOfWork. It must be disposed so that the
    /// unit of work is disposed with it.
    /// </summary>
    public class DbCachingService : IDbCachingService, IDisposable
    {  
        /// <summary>
        /// The same encoding is used to turn JSON into bytes and bytes back into JSON. Changing it
        /// would make Content blobs already in existing cache files unreadable.
        /// </summary>
        public static readonly Encoding SerializationEncoding = Encoding.UTF8;
        /// <summary>
        /// TypeNameHandling.All writes a type name into every serialized object. This keeps the
        /// concrete types of nested members in the stored Content.
        /// </summary>
        readonly static JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };
        
        /// <summary>
        /// The current version goes into the file name. Raising it makes new instances open a fresh
        /// file, and the versions from FirstReleasedCacheVersion up to one below it are treated as
        /// stale and deleted.
        /// </summary>
        private const int CacheVersion = 20;
        private const int FirstReleasedCacheVersion = 9;
        
        /// <summary>
        /// The flag is static, so it is shared by every instance in the process. Only the first
        /// constructor call runs stale-file deletion, even if later instances use other vault or
        /// user GUIDs.
        /// </summary>
        static bool isFileInitialized = false;

        private readonly string cacheFilePath;
        private const string UncategorizedCategory = "Uncategorized";
        /// <summary>
        /// These names are matched exactly against DtoDocumentField.Name when scored documents are
        /// indexed and updated. They must equal the field names the search service sends.
        /// </summary>
        private const string IdFieldName = "IdC623975962814A5FAAD7FA1CD85DA0DB";
        private const string ComponentTypeFieldName = "ComponentTypeDD420E8DDD8B445E911A0601BB2B6D53";
        private const string LifecycleStateGuidFieldName = "LifeCycleStateGUIDC623975962814A5FAAD7FA1CD85DA0DB";
        private const string LifecycleFieldName = "LifeCycleDD420E8DDD8B445E911A0601BB2B6D53";
        private const string TextFieldName = "TextC623975962814A5FAAD7FA1CD85DA0DB";
        private const string ItemGuidFieldName = "ItemGUIDC623975962814A5FAAD7FA1CD85DA0DB";
        private readonly UnitOfWork uow;
        private readonly string vaultGuid;

        public const string ComponentPanelCacheFolder = "ComponentPanelCache";

        /// <summary>
        /// Builds a file name of the form vault-user-vN.sqlite with the dashes removed from both
        /// GUIDs. For example, vault "ab-cd" and user "ef-12" give "abcd-ef12-v20.sqlite" under
        /// baseDataPath/ComponentPanelCache.
        /// </summary>
        public DbCachingService(string baseDataPath, string vaultGuid, string userGuid)
        {
            this.vaultGuid = vaultGuid;
            
            // The "{0}" placeholder is left in the template so DeleteStaleCacheFiles can format
            // the same name with older version numbers.
            string fileNameTemplate = vaultGuid.Replace("-", string.Empty) + "-" + userGuid.Replace("-", string.Empty) + "-v{0}.sqlite";
            string fileName = string.Format(fileNameTemplate, CacheVersion);

            cacheFilePath = Path.Combine(baseDataPath, ComponentPanelCacheFolder, fileName);
            uow = new UnitOfWork(cacheFilePath);

            // The unit of work is created before this check, so each instance gets its own file
            // handle. Only the cleanup is limited to one run per process.
            if (isFileInitialized) return;
            isFileInitialized = true;

            DeleteStaleCacheFiles(baseDataPath, fileNameTemplate);
        }
        
        /// <summary>
        /// Deletes files for versions FirstReleasedCacheVersion through CacheVersion - 1, which is
        /// v9 to v19 with the current values. The v20 file is never touched.
        /// </summary>
        private static void DeleteStaleCacheFiles(string baseDataPath, string fileNameTemplate)
        {
            for (int cacheVersion = FirstReleasedCacheVersion; cacheVersion < CacheVersion; cacheVersion++)
            {
                string fileName = string.Format(fileNameTemplate, cacheVersion);
                string filePath = Path.Combine(baseDataPath, ComponentPanelCacheFolder, fileName);
                
                if (File.Exists(filePath))
                {
                    // A failed delete, for example because the file is locked, is ignored. The
                    // file stays on disk and the loop goes on to the next version.
                    try { File.Delete(filePath); }
                    catch (Exception) { }
                }
            }
        }
        

        /// <summary>
        /// Produces the byte array stored in each table's Content column. DeserializeObject is its
        /// inverse for a known target type.
        /// </summary>
        private static byte[] SerializeObject(object value)
        {
            return SerializationEncoding.GetBytes(JsonConvert.SerializeObject(value, jsonSerializerSettings));
        }

        private static T DeserializeObject<T>(byte[] value)
        {
            return JsonConvert.DeserializeObject<T>(SerializationEncoding.GetString(value));
        }

        #region IDbCachingService Implementation

        public Dictionary<string, int> GetCategories()
        {
            return uow.ScoredDocumentRepository.GetCategories();
        }

        public IEnumerable<string> GetDocumentGuids(string categoryGuid)
        {
            return uow.ScoredDocumentRepository.GetGuidsByCategory(categoryGuid);
        }

        /// <summary>
        /// The conversion to DTOs is deferred, so parameter rows are read only when the caller
        /// enumerates. The out total is already set by the repository call.
        /// </summary>
        public IEnumerable<DtoScoredDocument> GetDocuments(string text, string revisionGuid, List<string> categoryGuids,
            string orderByField, bool orderByAsc, bool sortAsNumber, int start, int limit, out int total)
        {
            // Maps the "Uncategorized" marker to an empty category and drops the vault GUID before
            // the filter reaches the repository.
            var categoryGuidsFilter = ProcessCategoryGuids(categoryGuids);

            return uow.ScoredDocumentRepository.GetWithPagination(text, revisionGuid, categoryGuidsFilter, orderByField,
                    orderByAsc, sortAsNumber, start, limit, out total).Select(ConvertToDtoScoredDocument);
        }

        public IEnumerable<DtoScoredDocument> GetDocumentsParametric(List<ParametricFilterDto> parametricFilters, 
            string text, string revisionGuid, List<string> categoryGuids, 
            string orderByField, bool orderByAsc, bool sortAsNumber, SearchRequest request, 
            int start, int limit, out int total)
        {
            var categoryGuidsFilter = ProcessCategoryGuids(categoryGuids);

            // Unlike GetDocuments, this overload materializes the result with ToList, so all DTOs
            // are built before the method returns.
            return uow.ScoredDocumentRepository.GetWithPaginationByParameters(parametricFilters, text, revisionGuid, categoryGuidsFilter, orderByField,
                    orderByAsc, sortAsNumber, start, limit, out total).Select(ConvertToDtoScoredDocument).ToList();
        }

        public IEnumerable<ALU_Folder> GetFolders(List<string> guids, bool excludeDirtyItems)
        {
            // Only rows whose Guid is in the list are read. An empty list yields no folders.
            var folders = uow.FolderRepository.AsQueryable().Where(folder => guids.Contains(folder.Guid));
            if (excludeDirtyItems)
            {
                // A folder counts as usable while ExpireAt is at or after the local time now. With
                // excludeDirtyItems set, expired folders are left out.
                var currentTime = DateTime.Now;
                folders = folders.Where(folder => folder.ExpireAt >= currentTime);
            }

            // ToList runs the query first, and the JSON Content is then deserialized in memory for
            // each row.
            return folders.ToList().Select(m => DeserializeObject<ALU_Folder>(m.Content));
        }

        /// <summary>
        /// Reads three flags from the request options and delegates to the private
        /// GetFoldersByFilter, which does the filtering and tree building.
        /// </summary>
        public IEnumerable<EntityWithExpiration<ALU_Folder>> GetFoldersByFilter(string filter,
            VaultRequestOptions options)
        {
            var excludeDirtyItems = options.Contains(VaultRequestOption.ExcludeDirtyItems);
            var includeSystemFolders = options.Contains(VaultRequestOption.IncludeSystemFolders);
            var recursive = options.Contains(VaultRequestOption.RecursiveParentsRequest);
            return GetFoldersByFilter(filter, excludeDirtyItems, recursive, includeSystemFolders);
        }
        
        /// <summary>
        /// Indexes a component only once per GUID. For a GUID that is already cached, it only
        /// updates the component type and the lifecycle state.
        /// </summary>
        public void AddIfNotExists(DtoScoredDocument entity)
        {
            // Documents without the ID field are skipped entirely, and nothing is written for
            // them.
            var entityGuid = entity.Fields.FirstOrDefault(m => m.Name == IdFieldName)?.Value;
            if (entityGuid == null)
            {
                // no guid, means scored document is not a component
                return;
            }

            var componentType = entity.Fields.FirstOrDefault(m => m.Name == ComponentTypeFieldName)?.Value;
            var lifeCycleStateGuid = entity.Fields.FirstOrDefault(m => m.Name == LifecycleStateGuidFieldName)?.Value;
            var lifeCycleName = entity.Fields.FirstOrDefault(m => m.Name == LifecycleFieldName)?.Value;

            // When a row exists, only the category and lifecycle columns can change here. The
            // text, item GUID and other parameters keep their first stored values.
            if (uow.ScoredDocumentRepository.GetByID(entityGuid) is { } existingEntity)
            {
                CheckAndActualizeComponentType(existingEntity, componentType);
                CheckAndActualizeLifecycleStateGuid(existingEntity, lifeCycleStateGuid, lifeCycleName);
                return;
            }

            var textField = entity.Fields.FirstOrDefault(m => m.Name == TextFieldName);
            var itemGuidField = entity.Fields.FirstOrDefault(m => m.Name == ItemGuidFieldName);

            // delete all records with the same itemGuid
            foreach (var x in uow.ScoredDocumentRepository.Get(m => m.ItemGuid == itemGuidField.Value))
                uow.ScoredDocumentRepository.Delete(x);

            // Before this insert, every row with the same item GUID is deleted, so one item keeps
            // at most one component row. Text is lowercased and given a leading space; for
            // example, "Foo Bar" is stored as " foo bar".
            uow.ScoredDocumentRepository.Insert(new TblScoredDocument
            {
                Guid = entityGuid,
                CategoryId = componentType,
                ItemGuid = itemGuidField?.Value,
                LifeCycleStateGuid = lifeCycleStateGuid,
                Text = $" {textField?.Value?.ToLowerInvariant()}"
            });

            // Each field becomes its own parameter row with a fresh GUID, keyed to the document
            // GUID. ConvertToDtoScoredDocument later rebuilds the fields from these rows.
            foreach (var field in entity.Fields)
            {
                uow.ScoredDocumentParamRepository.Insert(new TblScoredDocumentParam
                {
                    Guid = Utils.GenerateGuid(),
                    ScoredDocumentGuid = entityGuid,
                    ParamType = field.FieldType,
                    ParamName = field.Name,
                    ParamValue = field.Value,
                    ParamValueNorm = GetParamValueNorm(field.FieldType, field.Value),
                });
            }
        }
        
        /// <summary>
        /// The existence check on GUID makes repeated calls no-ops. The parent revision GUID is
        /// stored as a column so GetItemRevisionLinksByParentRevision can query by it.
        /// </summary>
        public void AddIfNotExists(ALU_ItemRevisionLink entity)
        {
            if (uow.ItemRevisionLinkRepository.Exists(m => m.Guid == entity.GUID)) return;
            uow.ItemRevisionLinkRepository.Insert(new TblItemRevisionLink
            {
                Guid = entity.GUID,
                ParentRevisionGuid = entity.ParentItemRevisionGUID,
                Content = SerializeObject(entity)
            });
        }

        public void AddIfNotExists(ALU_Tag entity)
        {
            if (uow.TagRepository.Exists(m => m.Guid == entity.GUID)) return;
            uow.TagRepository.Insert(new TblTag
            {
                Guid = entity.GUID,
                Content = SerializeObject(entity)
            });
        }

        public void AddIfNotExists(ALU_ItemRevision entity)
        {
            if (uow.ItemRevisionRepository.Exists(m => m.Guid == entity.GUID)) return;
            uow.ItemRevisionRepository.Insert(new TblItemRevision
            {
                Guid = entity.GUID,
                Content = SerializeObject(entity)
            });
        }

        /// <summary>
        /// Replaces the stored JSON of an existing revision, unlike AddIfNotExists, which leaves it
        /// unchanged.
        /// </summary>
        public void AddOrUpdate(ALU_ItemRevision entity)
        {
            var existingEntity = uow.ItemRevisionRepository.GetByID(entity.GUID);
            if (existingEntity == null)
            {
                uow.ItemRevisionRepository.Insert(new TblItemRevision
                {
                    Guid = entity.GUID,
                    Content = SerializeObject(entity)
                });
            }
            else
            {
                existingEntity.Content = SerializeObject(entity);
                uow.ItemRevisionRepository.Update(existingEntity);
            }
        }

        public void Add(ALU_Folder entity)
        {
            // The lowest bit of Attributes marks a system folder. For example, Attributes 5 gives
            // 5 & 1 = 1, so true, and 4 gives false. Add does not check for an existing GUID
            // first.
            uow.FolderRepository.Insert(new TblFolder
            {
                Guid = entity.GUID,
                Hrid = entity.HRID,
                ParentFolderGuid = entity.ParentFolderGUID,
                FolderTypeGuid = entity.FolderTypeGUID,
                IsSystemFolder = (entity.Attributes & 1) == 1,
                Content = SerializeObject(entity)
            });
        }
        
        public void Add(List<ALU_Folder> entities)
        {
            foreach (var folder in entities)
                Add(folder);
        }

        /// <summary>
        /// Falls back to Add when no row exists. Otherwise it refreshes the HRID, parent, folder
        /// type and JSON Content of the row.
        /// </summary>
        public void AddOrUpdate(ALU_Folder entity)
        {
            var existingEntity = uow.FolderRepository.GetByID(entity.GUID);

            if (existingEntity == null)
            {
                Add(entity);
                return;
            }
                
            existingEntity.Hrid = entity.HRID;
            existingEntity.ParentFolderGuid = entity.ParentFolderGUID;
            existingEntity.FolderTypeGuid = entity.FolderTypeGUID;
            existingEntity.Content = SerializeObject(entity);
            uow.FolderRepository.Update(existingEntity);
        }

        /// <summary>
        /// IsApplicable is kept as its own column next to the JSON, so it stays queryable. It is
        /// refreshed together with Content on update.
        /// </summary>
        public void AddOrUpdate(ALU_LifeCycleState entity)
        {
            var existingEntity = uow.LifecycleStateRepository.GetByID(entity.GUID);
            if (existingEntity == null)
            {
                uow.LifecycleStateRepository.Insert(new TblLifecycleState
                {
                    Guid = entity.GUID,
                    IsApplicable = entity.IsApplicable,
                    Content = SerializeObject(entity)
                });
            }
            else
            {
                existingEntity.IsApplicable = entity.IsApplicable;
                existingEntity.Content = SerializeObject(entity);
                uow.LifecycleStateRepository.Update(existingEntity);
            }
        }

        public void Add(ALU_FolderType entity)
        {
            uow.FolderTypeRepository.Insert(new TblFolderType
            {
                Guid = entity.GUID,
                Content = SerializeObject(entity)
            });
        }

        public void Add(List<ALU_FolderType> entities)
        {
            foreach (var folderType in entities)
                Add(folderType);
        }

        public void AddOrUpdate(ALU_FolderType entity)
        {
            var existingEntity = uow.FolderTypeRepository.GetByID(entity.GUID);
            if (existingEntity == null)
            {
                Add(entity);
                return;
            } 
                
            existingEntity.Content = SerializeObject(entity);
            uow.FolderTypeRepository.Update(existingEntity);

        }

        /// <summary>
        /// Selects links whose parent revision is in the list, materializes them, and wraps each
        /// row through GetEntityWithExpiration.
        /// </summary>
        public IEnumerable<EntityWithExpiration<ALU_ItemRevisionLink>> GetItemRevisionLinksByParentRevision(List<string> parentRevisionGuids)
        {
            return uow.ItemRevisionLinkRepository.AsQueryable()
                .Where(revisionLink => parentRevisionGuids.Contains(revisionLink.ParentRevisionGuid)).ToList()
                .Select((TblItemRevisionLink revisionLink) =>
                    revisionLink.GetEntityWithExpiration<ALU_ItemRevisionLink>());
        }

        public IEnumerable<EntityWithExpiration<ALU_ItemRevision>> GetItemRevisions(List<string> guids)
        {
            return uow.ItemRevisionRepository.AsQueryable()
                .Where(revision => guids.Contains(revision.Guid)).ToList()
                .Select((TblItemRevision revision) =>
                    revision.GetEntityWithExpiration<ALU_ItemRevision>());
        }
        
        public IEnumerable<ALU_Tag> GetTags()
        {
            return uow.TagRepository.Get().Select(m => DeserializeObject<ALU_Tag>(m.Content));
        }
        
        public IEnumerable<ALU_LifeCycleState> GetLifeCycleStates()
        {
            return uow.LifecycleStateRepository.Get().Select(m => DeserializeObject<ALU_LifeCycleState>(m.Content));
        }

        public IEnumerable<ALU_LifeCycleState> GetLifeCycleStates(List<string> guids)
        {
            // An empty GUID list means "no restriction" here, so every lifecycle state is
            // returned. GetFolders, by contrast, returns nothing for an empty list.
            if (!guids.Any()) return GetLifeCycleStates();
            return uow.LifecycleStateRepository.AsQueryable().Where(item => guids.Contains(item.Guid)).ToList()
                .Select(m => DeserializeObject<ALU_LifeCycleState>(m.Content));
        }

        /// <summary>
        /// Only the filter string is passed to the repository; the options are not consulted.
        /// </summary>
        public IEnumerable<EntityWithExpiration<ALU_LifeCycleState>> GetLifeCycleStatesByFilter(string filter,
            VaultRequestOptions options)
        {
            return uow.LifecycleStateRepository.GetByFilter(filter).Select(
                m => m.GetEntityWithExpiration<ALU_LifeCycleState>()).ToList();
        }
        
        public IEnumerable<EntityWithExpiration<ALU_FolderType>> GetFolderTypesByFilter(string filter)
        {
            return uow.FolderTypeRepository.GetByFilter(filter).Select(
                m => m.GetEntityWithExpiration<ALU_FolderType>()).ToList();
        }

        public void Save()
        {
            uow.Save();
        }

        public void DeleteFolder(string guid)
        {
            uow.FolderRepository.Delete(guid);
        }

        public void DeleteAllFolders()
        {
            uow.FolderRepository.Clear();
        }

        public void DeleteAllLifeCycleStates()
        {
            uow.LifecycleStateRepository.Clear();
        }

        public void DeleteAllFolderTypes()
        {
            uow.FolderTypeRepository.Clear();
        }

        /// <summary>
        /// Mark one or more folders as dirty (i.e., available but not up to date).
        /// </summary>
        /// <param name="guids">List of folder GUIDs or null if the operation should be applied to all folders.</param>
        public void MarkFoldersDirty(List<string> guids = null)
        {
            // The null default is passed straight to SetDirty, which the documentation above reads
            // as "all folders".
            uow.FolderRepository.SetDirty(guids);
        }
        
        /// <summary>
        /// Each Has method calls Exists without a predicate, so it reports whether its table holds
        /// any row at all.
        /// </summary>
        public bool HasRevisions()
        {
            return uow.ItemRevisionRepository.Exists();
        }
        
        public bool HasFolders()
        {
            return uow.FolderRepository.Exists();
        }

        public bool HasLifeCycleStates()
        {
            return uow.LifecycleStateRepository.Exists();
        }

        public bool HasFolderTypes()
        {
            return uow.FolderTypeRepository.Exists();
        }

        public void InvalidateCache()
        {
            uow.InvalidateCache();
        }

        #endregion
        
        /// <summary>
        /// The null-conditional call lets Dispose run even if the unit of work was never assigned.
        /// </summary>
        public void Dispose()
        {
            uow?.Dispose();
        }

        /// <summary>
        /// Loads folders matching a raw filter, drops system folders unless includeSystemFolders is
        /// set, and then either prepends ancestors or attaches descendants. The includeParents flag
        /// takes precedence over recursive.
        /// </summary>
        private IEnumerable<EntityWithExpiration<ALU_Folder>> GetFoldersByFilter(string filter, 
            bool includeParents, bool includeSystemFolders, bool recursive)
        {
            var entities = uow.FolderRepository.GetByFilter(filter)
                .Where((TblFolder folder) => !folder.IsSystemFolder || includeSystemFolders)
                .Select(m => m.GetEntityWithExpiration<ALU_Folder>()).ToList();

            // An empty level ends the recursion in both directions, whether walking up the parents
            // or down the children.
            if (entities.Count == 0)
                return entities;

            // Only the parent of the first entity is followed. For C with parent B and B with
            // parent A, the call for A finds no parent rows and returns [A], the call for B
            // returns [A, B], and the call for C returns [A, B, C].
            if (includeParents)
            {
                var parentFolders = GetFoldersByFilter($"GUID = '{entities[0].Entity.ParentFolderGUID}'",
                    true, includeSystemFolders, recursive).ToList();
                // Inserting at index 0 from the last element backwards keeps the ancestors in
                // their returned order, with the topmost one first.
                for (var i = parentFolders.Count - 1; i >= 0; i--)
                    entities.Insert(0, parentFolders[i]);
            }
            else if (recursive)
            {
                // One query fetches the children of every folder on this level. The recursion then
                // continues one level deeper until a level has no children.
                var childrenFilter = entities.Select((f) => f.Entity.GUID).GenerateSqlInClause("ParentFolderGuid");
                var children = GetFoldersByFilter(childrenFilter, false, includeSystemFolders, true).ToList();
                foreach (var folder in entities)
                {
                    // Each child is attached both to the wrapper's Children list and to the
                    // entity's SubFolders, so either view shows the tree.
                    var folderHols = children.FindAll((f) => f.Entity.ParentFolderGUID == folder.Entity.GUID);
                    if (folderHols.Count == 0) continue;
                    folder.Children.AddRange(folderHols);
                    // SubFolders is created only when it is null, so any subfolders the
                    // deserialized entity already had are kept and the new ones are appended.
                    folder.Entity.SubFolders ??= new _ALU_FolderList();
                    folder.Entity.SubFolders.AddRange((from f in folderHols select f.Entity));
                }
            }
           
            return entities;
        }

        /// <summary>
        /// If categoryGuids contains Uncategorized, calculate the categoryGuidsFilter as empty string,
        /// in other cases remove vaultGuid from categoryGuids
        /// </summary>
        private List<string> ProcessCategoryGuids(List<string> categoryGuids)
        {
            var categoryGuidsFilter = new List<string>();

            // Only the first element is checked. For example, ["Uncategorized", "x"] gives [""],
            // [vaultGuid, "a", "b"] gives ["a", "b"], and an empty list gives an empty filter.
            if (categoryGuids.Any() && categoryGuids[0] ==
                UncategorizedCategory)
            {
                categoryGuidsFilter.Add(string.Empty);
            }
            else
            {
                categoryGuids.ForEach(m =>
                {
                    if (m == vaultGuid) return;
                    categoryGuidsFilter.Add(m);
                });
            }

            return categoryGuidsFilter;
        }

        /// <summary>
        /// Gives numeric fields a double for sorting and range filtering. Any other field type, a
        /// null value, or text that does not parse yields 0.
        /// </summary>
        private double GetParamValueNorm(DtoFieldType fieldType, string value)
        {
            switch (fieldType)
            {
                case DtoFieldType.Long:
                case DtoFieldType.Double:
                {
                    // A comma is turned into a dot before an invariant-culture parse, so "3,5" is
                    // stored as 3.5 whatever the machine locale is.
                    if (double.TryParse(value?.Replace(",", "."), NumberStyles.Any,
                            CultureInfo.InvariantCulture, out var paramValueNorm))
                        return paramValueNorm;
                    break;
                }
            }

            return 0;
        }

        /// <summary>
        /// The DTO is rebuilt only from the parameter rows; the header row's own columns are not
        /// copied into it.
        /// </summary>
        private DtoScoredDocument ConvertToDtoScoredDocument(TblScoredDocument m)
        {
            var scoredDocument = new DtoScoredDocument();
            scoredDocument.Fields = m.Parameters.Select(p => new DtoDocumentField
            {
                Name = p.ParamName,
                FieldType = p.ParamType,
                Value = p.ParamValue
            }).ToList();
            return scoredDocument;
        }

        /// <summary>
        /// A null or empty incoming type never overwrites a stored one. The comparison ignores
        /// case, so "Resistor" and "resistor" count as equal and nothing is written.
        /// </summary>
        private void CheckAndActualizeComponentType(TblScoredDocument existingEntity, string? categoryId)
        {
            if (string.IsNullOrEmpty(categoryId)) return;

            if (string.Equals(existingEntity.CategoryId, categoryId, StringComparison.InvariantCultureIgnoreCase))
                return;

            existingEntity.CategoryId = categoryId;
            uow.ScoredDocumentRepository.Update(existingEntity);

            // The matching parameter row is kept in step with the header column, so rebuilt DTOs
            // show the new type. If that row is missing, only the header row changes.
            var componentTypeParam = uow.ScoredDocumentParamRepository
                .Get(p => p.ScoredDocumentGuid == existingEntity.Guid
                          && p.ParamName == ComponentTypeFieldName).FirstOrDefault();
            if (componentTypeParam != null)
            {
                componentTypeParam.ParamValue = categoryId;
                uow.ScoredDocumentParamRepository.Update(componentTypeParam);
            }
        }

        /// <summary>
        /// Updates the lifecycle state GUID on the header row and its parameter row when it
        /// changes, ignoring case. The lifecycle name is updated alongside it.
        /// </summary>
        private void CheckAndActualizeLifecycleStateGuid(TblScoredDocument existingEntity, string? lifeCycleStateGuid,
            string? lifeCycleName)
        {
            if (string.IsNullOrEmpty(lifeCycleStateGuid)) return;

            if (string.Equals(existingEntity.LifeCycleStateGuid, lifeCycleStateGuid,
                    StringComparison.InvariantCultureIgnoreCase))
                return;

            existingEntity.LifeCycleStateGuid = lifeCycleStateGuid;
            uow.ScoredDocumentRepository.Update(existingEntity);

            var lifeCycleStateGuidParam = uow.ScoredDocumentParamRepository
                .Get(p => p.ScoredDocumentGuid == existingEntity.Guid
                          && p.ParamName == LifecycleStateGuidFieldName).FirstOrDefault();
            // Without a stored lifecycle GUID parameter, the name parameter is not touched either.
            if (lifeCycleStateGuidParam == null) return;

            lifeCycleStateGuidParam.ParamValue = lifeCycleStateGuid;

            var lifeCycleParam = uow.ScoredDocumentParamRepository
                .Get(p => p.ScoredDocumentGuid == existingEntity.Guid
                          && p.ParamName == LifecycleFieldName).FirstOrDefault();
            // The new name is set even when it is null, because only the GUID was checked for
            // emptiness.
            if (lifeCycleParam != null)
            {
                lifeCycleParam.ParamValue = lifeCycleName;
            }

            uow.ScoredDocumentParamRepository.Update(lifeCycleStateGuidParam);
        }

        
        /// <summary>
        /// No transaction is opened on the SQLite file here. Callers receive a DummyTransaction
        /// object instead.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            return new DummyTransaction();
        }
    }
}
