/*
 * Keeps a per-vault, per-user SQLite cache of search documents, folders, folder types, item
 * revisions, revision links, tags and lifecycle states, reached through a UnitOfWork whose
 * repositories do the storage. Most entities are stored as UTF-8 JSON in a Content column, next to
 * a few columns copied out for filtering. Those columns are filled on write (for example the
 * parent GUID and system flag of a folder), and reads query them before deserializing Content.
 * Scored documents are kept differently: one row per document plus one parameter row per field, so
 * search, paging and numeric sorting can run in the database.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories;
using Melnotro.Dxp.Edms.VaultCachingClient.Interface;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages;
using Melnotro.Sdk.DxpAppServer.Extentions;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Newtonsoft.Json;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2
{
    public class DbCachingService : IDbCachingService, IDisposable
    {
        /// <summary>
        /// Static, so stale cache files are deleted only by the first instance built in the
        /// process, whatever vault or user later instances use.
        /// </summary>
        private static bool isFileInitialized;

        /// <summary>
        /// Part of the file name, so raising it makes every instance open a fresh file; all
        /// versions from FirstReleasedCacheVersion up to one below this are deleted at start.
        /// </summary>
        private const int CacheVersion = 20;
        private const int FirstReleasedCacheVersion = 9;

        private readonly string cacheFilePath;

        public const string UncategorizedCategory = "Uncategorized";

        /// <summary>
        /// Names matched against DtoDocumentField.Name when a scored document is written; the same
        /// strings appear as ParamName in the parameter rows.
        /// </summary>
        public const string IdFieldName = "IdC623975962814A5FAAD7FA1CD85DA0DB";
        public const string ComponentTypeFieldName = "ComponentTypeDD420E8DDD8B445E911A0601BB2B6D53";
        public const string LifecycleStateGuidFieldName = "LifeCycleStateGUIDC623975962814A5FAAD7FA1CD85DA0DB";
        public const string LifecycleFieldName = "LifeCycleDD420E8DDD8B445E911A0601BB2B6D53";
        public const string TextFieldName = "TextC623975962814A5FAAD7FA1CD85DA0DB";
        public const string ItemGuidFieldName = "ItemGUIDC623975962814A5FAAD7FA1CD85DA0DB";

        private readonly UnitOfWork uow;
        private readonly string vaultGuid;

        public const string ComponentPanelCacheFolder = "ComponentPanelCache";

        /// <summary>
        /// Builds the file path from the two GUIDs without dashes: vault "a-b" and user "c-d" give
        /// the template "ab-cd-v{0}.sqlite" and the file "ab-cd-v20.sqlite" under the
        /// ComponentPanelCache folder.
        /// </summary>
        public DbCachingService(string baseDataPath, string vaultGuid, string userGuid)
        {
            this.vaultGuid = vaultGuid;

            var template = vaultGuid.Replace("-", string.Empty) + "-" + userGuid.Replace("-", string.Empty) +
                           "-v{0}.sqlite";
            var fileName = string.Format(template, CacheVersion);

            cacheFilePath = Path.Combine(baseDataPath, ComponentPanelCacheFolder, fileName);

            uow = new UnitOfWork(cacheFilePath);

            // Opening the current file comes first; stale deletion then runs once, using this
            // instance's template only.
            if (isFileInitialized) return;

            isFileInitialized = true;

            DeleteStaleCacheFiles(baseDataPath, template);
        }

        /// <summary>
        /// Tries versions 9 through 19 for this vault and user. Files that are missing are skipped,
        /// and a delete that throws is ignored, so the file stays and the constructor goes on.
        /// </summary>
        private static void DeleteStaleCacheFiles(string baseDataPath, string fileNameTemplate)
        {
            for (var version = FirstReleasedCacheVersion; version < CacheVersion; version++)
            {
                var fileName = string.Format(fileNameTemplate, version);
                var filePath = Path.Combine(baseDataPath, ComponentPanelCacheFolder, fileName);

                if (System.IO.File.Exists(filePath))
                {
                    try
                    {
                        System.IO.File.Delete(filePath);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public Dictionary<string, int> GetCategories()
        {
            return uow.ScoredDocumentRepository.GetCategories();
        }

        public IEnumerable<string> GetDocumentGuids(string categoryGuid)
        {
            return uow.ScoredDocumentRepository.GetGuidsByCategory(categoryGuid);
        }

        /// <summary>
        /// The repository fills total when called, but the conversion to DTOs is deferred until the
        /// caller enumerates the result, which reads each row's Parameters then.
        /// </summary>
        public IEnumerable<DtoScoredDocument> GetDocuments(string text, string revisionGuid,
            List<string> categoryGuids, string orderByField, bool orderByAsc, bool sortAsNumber, int start, int limit, out int total)
        {
            var categoryGuidsFilter = ProcessCategoryGuids(categoryGuids);

            return uow.ScoredDocumentRepository.GetWithPagination(text, revisionGuid, categoryGuidsFilter,
                orderByField, orderByAsc, sortAsNumber, start, limit, out total).Select(ConvertToDtoScoredDocument);
        }

        public IEnumerable<DtoScoredDocument> GetDocumentsParametric(
            List<ParametricFilterDto> parametricFilters, string text, string revisionGuid,
            List<string> categoryGuids, string orderByField, bool orderByAsc, bool sortAsNumber, SearchRequest request, int start, int limit, out int total)
        {
            var categoryGuidsFilter = ProcessCategoryGuids(categoryGuids);
            // Unlike GetDocuments, this materializes the converted list before returning. The
            // request argument is not passed on to the repository.
            return uow.ScoredDocumentRepository.GetWithPaginationByParameters(
                parametricFilters, text, revisionGuid, categoryGuidsFilter, orderByField, orderByAsc, sortAsNumber, start, limit, out total).Select(_ => ConvertToDtoScoredDocument(_)).ToList();
        }

        /// <summary>
        /// With excludeDirtyItems, rows whose ExpireAt is earlier than the local current time are
        /// dropped. ToList runs the query before Content is deserialized in memory.
        /// </summary>
        public IEnumerable<ALU_Folder> GetFolders(List<string> guids, bool excludeDirtyItems)
        {
            var folders = uow.FolderRepository.GetByIDList(guids);
            if (excludeDirtyItems)
            {
                var currentTime = DateTime.Now;
                folders = folders.Where(folder => folder.ExpireAt >= currentTime);
            }

            return folders.ToList().Select(m => DeserializeObject<ALU_Folder>(m.Content));
        }

        /// <summary>
        /// Turns the request options into three flags. If both parent structure and subfolders are
        /// asked for, only parents are loaded.
        /// </summary>
        public IEnumerable<EntityWithExpiration<ALU_Folder>> GetFoldersByFilter(string filter,
            VaultRequestOptions options)
        {
            var includeParents = options.Contains(VaultRequestOption.IncludeParentStructure);
            var includeSystemFolders =
                options.Contains(VaultRequestOption.IncludeSystemFolders);
            var recursive = options.Contains(VaultRequestOption.IncludeSubFolders);

            return GetFoldersByFilter(filter, includeParents, includeSystemFolders, recursive);
        }


        /// <summary>
        /// Documents without the id field are ignored. A known id only gets its component type and
        /// lifecycle state refreshed; its other fields and parameter rows stay as they were.
        /// </summary>
        public void AddIfNotExists(DtoScoredDocument entity)
        {
            var id = entity.Fields.FirstOrDefault(m => m.Name == IdFieldName)?.Value;
            if (id == null)
                return;

            var componentType = entity.Fields.FirstOrDefault(m => m.Name == ComponentTypeFieldName)?.Value;
            var lifeCycleStateGuid = entity.Fields.FirstOrDefault(m => m.Name == LifecycleStateGuidFieldName)?.Value;
            var lifeCycleName = entity.Fields.FirstOrDefault(m => m.Name == LifecycleFieldName)?.Value;

            var existingEntity = uow.ScoredDocumentRepository.GetByID(id);
            if (existingEntity != null)
            {
                CheckAndActualizeComponentType(existingEntity, componentType);
                CheckAndActualizeLifecycleStateGuid(existingEntity, lifeCycleStateGuid, lifeCycleName);
                return;
            }

            var textField = entity.Fields.FirstOrDefault(m => m.Name == TextFieldName);
            var itemGuidField = entity.Fields.FirstOrDefault(m => m.Name == ItemGuidFieldName);

            // Removes any stored document with the same item GUID before the insert, so a new id
            // for that item replaces the old row instead of sitting beside it.
            uow.ScoredDocumentRepository.DeleteByFilter("ItemGuid = '" + EscapeSqlValue(itemGuidField?.Value) + "'");

            // Text is lower-cased with a leading space: "ABC" is stored as " abc", and a missing
            // text field gives " ".
            uow.ScoredDocumentRepository.Insert(new TblScoredDocument
            {
                Guid = id,
                CategoryId = componentType,
                LifeCycleStateGuid = lifeCycleStateGuid,
                ItemGuid = itemGuidField?.Value,
                Text = " " + textField?.Value?.ToLowerInvariant()
            });

            // Every field, the id and type fields included, gets its own parameter row with a new
            // GUID. ParamValueNorm holds the numeric form used for number sorting and filters.
            foreach (var property in entity.Fields)
            {
                uow.ScoredDocumentParamRepository.Insert(new TblScoredDocumentParam
                {
                    Guid = Utils.GenerateGuid(),
                    ScoredDocumentGuid = id,
                    ParamType = property.FieldType,
                    ParamName = property.Name,
                    ParamValue = property.Value,
                    ParamValueNorm = GetParamValueNorm(property.FieldType, property.Value)
                });
            }
        }

        /// <summary>
        /// Insert-only: an existing GUID leaves the stored content unchanged even if the entity
        /// differs.
        /// </summary>
        public void AddIfNotExists(ALU_ItemRevisionLink entity)
        {
            if (uow.ItemRevisionLinkRepository.Exists(entity.GUID))
                return;

            uow.ItemRevisionLinkRepository.Insert(new TblItemRevisionLink
            {
                Guid = entity.GUID,
                ParentRevisionGuid = entity.ParentItemRevisionGUID,
                Content = SerializeObject(entity)
            });
        }

        public void AddIfNotExists(ALU_Tag entity)
        {
            if (uow.TagRepository.Exists(entity.GUID))
                return;
            uow.TagRepository.Insert(new TblTag
            {
                Guid = entity.GUID,
                Content = SerializeObject(entity)
            });
        }

        public void AddIfNotExists(ALU_ItemRevision entity)
        {
            if (uow.ItemRevisionRepository.Exists(entity.GUID))
                return;

            uow.ItemRevisionRepository.Insert(new TblItemRevision
            {
                Guid = entity.GUID,
                Content = SerializeObject(entity)
            });
        }

        /// <summary>
        /// Unlike AddIfNotExists, an existing revision has its serialized content replaced.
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

        /// <summary>
        /// Plain insert with no existence check. IsSystemFolder comes from bit 0 of Attributes: 3
        /// gives true, 2 gives false.
        /// </summary>
        public void Add(ALU_Folder entity)
        {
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
            foreach (var entity in entities)
            {
                Add(entity);
            }
        }

        /// <summary>
        /// The update branch copies HRID, parent, type and content onto the tracked row and leaves
        /// IsSystemFolder as stored.
        /// </summary>
        public void AddOrUpdate(ALU_Folder entity)
        {
            var folder = uow.FolderRepository.GetByID(entity.GUID);
            if (folder == null)
            {
                Add(entity);
            }
            else
            {
                folder.Hrid = entity.HRID;
                folder.ParentFolderGuid = entity.ParentFolderGUID;
                folder.FolderTypeGuid = entity.FolderTypeGUID;
                folder.Content = SerializeObject(entity);
                uow.FolderRepository.Update(folder);
            }
        }

        /// <summary>
        /// IsApplicable is kept as a column next to the content, so it is refreshed in both
        /// branches.
        /// </summary>
        public void AddOrUpdate(ALU_LifeCycleState entity)
        {
            var state = uow.LifecycleStateRepository.GetByID(entity.GUID);
            if (state == null)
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
                state.IsApplicable = entity.IsApplicable;
                state.Content = SerializeObject(entity);
                uow.LifecycleStateRepository.Update(state);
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
            foreach (var entity in entities)
            {
                Add(entity);
            }
        }

        public void AddOrUpdate(ALU_FolderType entity)
        {
            var type = uow.FolderTypeRepository.GetByID(entity.GUID);
            if (type == null)
            {
                Add(entity);
            }
            else
            {
                type.Content = SerializeObject(entity);
                uow.FolderTypeRepository.Update(type);
            }
        }

        /// <summary>
        /// Builds one IN clause with each GUID's quotes doubled: ["a","b"] gives ParentRevisionGuid
        /// in ('a','b').
        /// </summary>
        public IEnumerable<EntityWithExpiration<ALU_ItemRevisionLink>> GetItemRevisionLinksByParentRevision(
            List<string> parentRevisionGuids)
        {
            return
                uow.ItemRevisionLinkRepository.GetByFilter("ParentRevisionGuid in ('" +
                                                           string.Join("','", parentRevisionGuids.Select(EscapeSqlValue)) + "')")
                    .ToList()
                    .Select(revisionLink =>
                        EntityWithExpirationHelper.GetEntityWithExpiration<ALU_ItemRevisionLink>(revisionLink));
        }

        public IEnumerable<EntityWithExpiration<ALU_ItemRevision>> GetItemRevisions(List<string> guids)
        {
            return uow.ItemRevisionRepository.GetByIDList(guids).ToList()
                .Select(revision => EntityWithExpirationHelper.GetEntityWithExpiration<ALU_ItemRevision>(revision));
        }

        public IEnumerable<ALU_Tag> GetTags()
        {
            return uow.TagRepository.Get().Select(m => DeserializeObject<ALU_Tag>(m.Content));
        }

        public IEnumerable<ALU_LifeCycleState> GetLifeCycleStates()
        {
            return uow.LifecycleStateRepository.Get().Select(m => DeserializeObject<ALU_LifeCycleState>(m.Content));
        }

        /// <summary>
        /// An empty list means all states rather than none. A null list throws from Any.
        /// </summary>
        public IEnumerable<ALU_LifeCycleState> GetLifeCycleStates(List<string> guids)
        {
            if (!guids.Any())
                return GetLifeCycleStates();

            return uow.LifecycleStateRepository.GetByIDList(guids).ToList()
                .Select(m => DeserializeObject<ALU_LifeCycleState>(m.Content));
        }

        /// <summary>
        /// The options argument is not read. The filter string goes to the repository as given.
        /// </summary>
        public IEnumerable<EntityWithExpiration<ALU_LifeCycleState>> GetLifeCycleStatesByFilter(
            string filter, VaultRequestOptions options)
        {
            return uow.LifecycleStateRepository.GetByFilter(filter)
                .Select(m => EntityWithExpirationHelper.GetEntityWithExpiration<ALU_LifeCycleState>(m))
                .ToList();
        }

        public IEnumerable<EntityWithExpiration<ALU_FolderType>> GetFolderTypesByFilter(string filter)
        {
            return uow.FolderTypeRepository.GetByFilter(filter)
                .Select(m => EntityWithExpirationHelper.GetEntityWithExpiration<ALU_FolderType>(m))
                .ToList();
        }

        /// <summary>
        /// Hidden system folders are removed before parent or child expansion, and the same rule
        /// applies at every level of the recursion.
        /// </summary>
        private IEnumerable<EntityWithExpiration<ALU_Folder>> GetFoldersByFilter(string filter, bool includeParents,
            bool includeSystemFolders, bool recursive)
        {
            var results = uow.FolderRepository.GetByFilter(filter)
                .Where(folder => !folder.IsSystemFolder || includeSystemFolders)
                .Select(m => EntityWithExpirationHelper.GetEntityWithExpiration<ALU_Folder>(m)).ToList();
            // With no matches there is nothing to expand. This is also where the parent chain
            // stops, once a parent GUID matches no row.
            if (results.Count == 0) return results;
            if (includeParents)
            {
                // Only the first result's parent is followed. The recursive call also follows
                // parents, so it returns the ancestor chain from the root down.
                var parentFolders = GetFoldersByFilter("GUID = '" + EscapeSqlValue(results[0].Entity.ParentFolderGUID) + "'", true,
                    includeSystemFolders, recursive).ToList();
                // Inserting in reverse at index 0 keeps that order. For folder F with parent P and
                // grandparent R, the call returns [R, P], and the result becomes [R, P, F].
                for (var i = parentFolders.Count - 1; i >= 0; i--)
                {
                    results.Insert(0, parentFolders[i]);
                }
            }
            else if (recursive)
            {
                // Loads the children of every folder at this level with one query, then recurses
                // on them. Each level is one query until a level has no children.
                var sqlPattern = results.Select(f => f.Entity.GUID).GenerateSqlInClause("ParentFolderGuid");
                var subFolders =
                    GetFoldersByFilter(sqlPattern, false, includeSystemFolders, true).ToList();
                foreach (var folder in results)
                {
                    // Matches children to parents in memory. Each child is attached both to the
                    // wrapper's Children and to the entity's SubFolders list, which is created on
                    // first use.
                    var childFolders = subFolders.FindAll(f => f.Entity.ParentFolderGUID == folder.Entity.GUID);
                    if (childFolders.Count == 0) continue;

                    folder.Children.AddRange(childFolders);
                    folder.Entity.SubFolders ??= new _ALU_FolderList();
                    folder.Entity.SubFolders.AddRange(childFolders.Select(f => f.Entity));
                }
            }

            return results;
        }

        /// <summary>
        /// Returns the unit of work's transaction so callers can group several writes from this
        /// class.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            return uow.BeginTransaction();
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
        /// The null default is passed on unchanged to SetDirty.
        /// </summary>
        public void MarkFoldersDirty(List<string> guids = null)
        {
            uow.FolderRepository.SetDirty(guids);
        }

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

        /// <summary>
        /// Only the first entry is checked for the Uncategorized marker. ["Uncategorized","x"]
        /// gives [""], meaning documents with an empty category. Otherwise the vault GUID is
        /// removed: [vault,"c1"] gives ["c1"].
        /// </summary>
        private List<string> ProcessCategoryGuids(List<string> categoryGuids)
        {
            var categoryGuidsFilter = new List<string>();
            if (categoryGuids.Any() && categoryGuids[0] == UncategorizedCategory)
            {
                categoryGuidsFilter.Add(string.Empty);
            }
            else
            {
                categoryGuids.ForEach(m =>
                {
                    if (m != vaultGuid)
                    {
                        categoryGuidsFilter.Add(m);
                    }
                });
            }

            return categoryGuidsFilter;
        }

        /// <summary>
        /// Only Float and Integer fields are parsed. Every other field type stores 0.
        /// </summary>
        private double GetParamValueNorm(DtoFieldType fieldType, string value)
        {
            if (fieldType == DtoFieldType.Float || fieldType == DtoFieldType.Integer)
            {
                // A comma is treated as a decimal point: "1,5" gives 1.5. "1,000.5" turns into
                // "1.000.5", which fails to parse and stores 0, as does a null value.
                if (double.TryParse(value?.Replace(",", "."), NumberStyles.Any,
                    CultureInfo.InvariantCulture, out var result))
                {
                    return result;
                }
            }

            return 0;
        }

        /// <summary>
        /// Rebuilds the document from the stored parameter rows only, keeping name, type and raw
        /// value. The normalized value is not carried back.
        /// </summary>
        private DtoScoredDocument ConvertToDtoScoredDocument(TblScoredDocument m)
        {
            var document = new DtoScoredDocument
            {
                Fields = m.Parameters
                    .Select(p => new DtoDocumentField() { Name = p.ParamName, FieldType = p.ParamType, Value = p.ParamValue })
                    .ToList()
            };
            return document;
        }

        /// <summary>
        /// An empty incoming type keeps the stored one. A case-insensitive match counts as
        /// unchanged, so "ABC" against "abc" writes nothing.
        /// </summary>
        private void CheckAndActualizeComponentType(TblScoredDocument existingEntity, string categoryId)
        {
            if (string.IsNullOrEmpty(categoryId)) return;

            if (string.Equals(existingEntity.CategoryId, categoryId, StringComparison.InvariantCultureIgnoreCase))
                return;

            existingEntity.CategoryId = categoryId;
            uow.ScoredDocumentRepository.Update(existingEntity);

            // Also corrects the stored copy of the component-type field, so results built from
            // parameter rows show the new type.
            var componentTypeParam = uow.ScoredDocumentParamRepository
                .GetByFilter($"{nameof(TblScoredDocumentParam.ScoredDocumentGuid)} = '{EscapeSqlValue(existingEntity.Guid)}' and {nameof(TblScoredDocumentParam.ParamName)} = '{ComponentTypeFieldName}'")
                .FirstOrDefault();
            if (componentTypeParam != null)
            {
                componentTypeParam.ParamValue = categoryId;
                uow.ScoredDocumentParamRepository.Update(componentTypeParam);
            }
        }

        /// <summary>
        /// Same test as for component type. If the GUID parameter row is missing, only the document
        /// row is changed and the lifecycle name row is left alone.
        /// </summary>
        private void CheckAndActualizeLifecycleStateGuid(TblScoredDocument existingEntity, string lifeCycleStateGuid, string lifeCycleName)
        {
            if (string.IsNullOrEmpty(lifeCycleStateGuid)) return;

            if (string.Equals(existingEntity.LifeCycleStateGuid, lifeCycleStateGuid,
                    StringComparison.InvariantCultureIgnoreCase))
                return;

            existingEntity.LifeCycleStateGuid = lifeCycleStateGuid;
            uow.ScoredDocumentRepository.Update(existingEntity);

            var lifecycleStateGuidParam = uow.ScoredDocumentParamRepository
                .GetByFilter($"{nameof(TblScoredDocumentParam.ScoredDocumentGuid)} = '{EscapeSqlValue(existingEntity.Guid)}' and {nameof(TblScoredDocumentParam.ParamName)} = '{LifecycleStateGuidFieldName}'")
                .FirstOrDefault();
            if (lifecycleStateGuidParam == null) return;

            // The name row is saved first and the GUID row afterwards. Both go through the same
            // unit of work.
            lifecycleStateGuidParam.ParamValue = lifeCycleStateGuid;

            var nameLifecycleParam = uow.ScoredDocumentParamRepository
                .GetByFilter($"{nameof(TblScoredDocumentParam.ScoredDocumentGuid)} = '{EscapeSqlValue(existingEntity.Guid)}' and {nameof(TblScoredDocumentParam.ParamName)} = '{LifecycleFieldName}'")
                .FirstOrDefault();
            if (nameLifecycleParam != null)
            {
                nameLifecycleParam.ParamValue = lifeCycleName;
                uow.ScoredDocumentParamRepository.Update(nameLifecycleParam);
            }

            uow.ScoredDocumentParamRepository.Update(lifecycleStateGuidParam);
        }

        /// <summary>
        /// Doubles single quotes for SQL string literals: O'Neil becomes O''Neil. Null stays null,
        /// and concatenation then gives an empty literal.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        public static readonly System.Text.Encoding SerializationEncoding = System.Text.Encoding.UTF8;
        /// <summary>
        /// TypeNameHandling.All writes type names into the stored JSON. Deserialization is called
        /// without these settings.
        /// </summary>
        private static readonly JsonSerializerSettings jsonSerializerSettings =
            new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };

        /// <summary>
        /// Content columns hold bytes, so the JSON is encoded as UTF-8 and decoded with the same
        /// encoding on read.
        /// </summary>
        private static byte[] SerializeObject(object value)
        {
            return SerializationEncoding.GetBytes(JsonConvert.SerializeObject(value, jsonSerializerSettings));
        }

        private static T DeserializeObject<T>(byte[] value)
        {
            return JsonConvert.DeserializeObject<T>(SerializationEncoding.GetString(value));
        }

        /// <summary>
        /// Releases the unit of work, so no repository call may follow.
        /// </summary>
        public void Dispose()
        {
            uow?.Dispose();
        }

        public void Save()
        {
        }
    }
}
