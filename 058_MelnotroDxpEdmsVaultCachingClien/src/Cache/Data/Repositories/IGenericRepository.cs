using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Repositories;

/// <summary>
/// A cache table of the Entity Framework cache: its rows queried, found by key or filter, added,
/// updated, deleted and marked expired.
/// </summary>
internal interface IGenericRepository<TEntity> where TEntity : TblEntity
{
    IQueryable<TEntity> AsQueryable();
    IEnumerable<TEntity> Get(Expression<Func<TEntity, bool>>? filter = null, Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>>? orderBy = null, string includeProperties = "");
    IEnumerable<TEntity> GetWithPagination(Expression<Func<TEntity, bool>> filter, Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy, int start, int limit, out int total, string includeProperties = "");
    IEnumerable<TEntity> GetByFilter(string filter);
    TEntity GetByID(object id);
    void Insert(TEntity entity);
    void Delete(object id);
    void Delete(TEntity entity);
    void Update(TEntity entity);
    bool Exists(Expression<Func<TEntity, bool>>? predicate = null);
    void Clear();
    void Invalidate(TEntity entity);
    void InvalidateAll();
}
