/*
 * Generic contract for table-backed repositories of reference-type entities, covering reads,
 * writes, deletes, existence checks, invalidation and table setup.
 */
using System.Collections.Generic;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories
{
    internal interface IGenericRepository<TEntity> where TEntity : class
    {
        IEnumerable<TEntity> Get();
        IEnumerable<TEntity> GetByFilter(string filter);
        /// <summary>
        /// Takes the id as object, while Delete and Exists take strings, so the contract does not
        /// fix one key type.
        /// </summary>
        TEntity GetByID(object id);
        IEnumerable<TEntity> GetByIDList(List<string> idList);
        void Insert(TEntity entity);
        void Delete(string id);
        void DeleteByFilter(string filter);
        void Update(TEntity entityToUpdate);
        bool Exists(string id = null);
        void Clear();
        void Invalidate(TEntity entity);
        void InvalidateAll();

        string GetTableName();
        void CreateTable();
    }
}
