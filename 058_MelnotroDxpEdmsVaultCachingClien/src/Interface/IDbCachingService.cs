/*
 * Public facade for a database-backed cache of vault data: scored documents, categories, item
 * revisions and links, folders, folder types, life-cycle states and tags. Reads return either
 * plain entities or entities wrapped in EntityWithExpiration. Writes come as Add, AddIfNotExists
 * and AddOrUpdate overloads. Save, BeginTransaction, the Delete and Has members, MarkFoldersDirty
 * and InvalidateCache manage the stored state. The interface extends IDisposable, so holders
 * should dispose it, for example in a using block.
 */
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using System;
using System.Collections.Generic;
using System.Data;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Interface
{
    public interface IDbCachingService : IDisposable
    {
        Dictionary<string, int> GetCategories();
        IEnumerable<DtoScoredDocument> GetDocuments(string text, string revisionGuid, List<string> categoryGuids, string orderByField, bool orderByAsc, bool sortAsNumber, int start, int limit, out int total);

        /// <summary>
        /// Unlike GetDocuments, this takes ParametricFilterDto filters first and a SearchRequest
        /// between sortAsNumber and start, and it reports the total through the out parameter.
        /// </summary>
        IEnumerable<DtoScoredDocument> GetDocumentsParametric(List<ParametricFilterDto> parametricFilters, string text, string revisionGuid, List<string> categoryGuids, string orderByField, bool orderByAsc, bool sortAsNumber, SearchRequest request, int start, int limit, out int total);
        
        IEnumerable<EntityWithExpiration<ALU_ItemRevisionLink>> GetItemRevisionLinksByParentRevision(List<string> parentRevisionGuids);
        IEnumerable<EntityWithExpiration<ALU_ItemRevision>> GetItemRevisions(List<string> guids);
        /// <summary>
        /// Returns plain ALU_Folder values, without the EntityWithExpiration wrapper that
        /// GetFoldersByFilter uses.
        /// </summary>
        IEnumerable<ALU_Folder> GetFolders(List<string> guids, bool excludeDirtyItems);
        IEnumerable<EntityWithExpiration<ALU_Folder>> GetFoldersByFilter(string filter, VaultRequestOptions options);
        IEnumerable<string> GetDocumentGuids(string categoryGuid);
        IEnumerable<ALU_LifeCycleState> GetLifeCycleStates(List<string> guids);
        IEnumerable<ALU_Tag> GetTags();
        IEnumerable<EntityWithExpiration<ALU_FolderType>> GetFolderTypesByFilter(string filter);
        IEnumerable<EntityWithExpiration<ALU_LifeCycleState>> GetLifeCycleStatesByFilter(string filter, VaultRequestOptions options);

        void Add(ALU_Folder entity);
        void Add(ALU_FolderType entity);
        void Add(List<ALU_Folder> entities);
        void Add(List<ALU_FolderType> entities);
        void AddIfNotExists(DtoScoredDocument entity);
        void AddIfNotExists(ALU_ItemRevisionLink entity);
        void AddIfNotExists(ALU_ItemRevision entity);
        void AddIfNotExists(ALU_Tag entity);
        void AddOrUpdate(ALU_ItemRevision entity);
        void AddOrUpdate(ALU_LifeCycleState lifeCycleState);
        void AddOrUpdate(ALU_Folder entity);
        void AddOrUpdate(ALU_FolderType entity);

        /// <summary>
        /// Returns a System.Data IDbTransaction, which the caller holds and must commit or roll
        /// back, then dispose.
        /// </summary>
        IDbTransaction BeginTransaction();

        void Save();

        void DeleteFolder(string guid);
        void DeleteAllFolders();
        void DeleteAllLifeCycleStates();
        void DeleteAllFolderTypes();

        /// <summary>
        /// guids defaults to null, so callers can invoke this with no argument.
        /// </summary>
        void MarkFoldersDirty(List<string> guids = null);

        bool HasRevisions();
        bool HasFolders();
        bool HasLifeCycleStates();
        bool HasFolderTypes();

        void InvalidateCache();
    }
}
