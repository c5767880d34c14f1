/*
 * Gives Entity Framework create, read, update and delete access to one cache table whose rows
 * derive from TblEntity, and tracks when each row expires. Insert and Update stamp UpdatedAt and
 * ExpireAt from the configured time-to-live before handing the entity to the context. Invalidate
 * and InvalidateAll mark rows as expired by moving ExpireAt back instead of deleting them. Reads
 * go through GetBase, while GetByFilter, Clear and InvalidateAll send SQL text built from the
 * table name. Context changes are never saved here; Clear and InvalidateAll execute at once.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Repositories;

internal class GenericRepository<TEntity> : IGenericRepository<TEntity> where TEntity : TblEntity
{
    /// <summary>
    /// TimeSpan.MaxValue means entries never expire; any other value is added to the update time.
    /// </summary>
    private TimeSpan EntityTtl { get; }

    protected CacheContext Context { get; }

    protected DbSet<TEntity> DbSet { get; set; }

    public GenericRepository(CacheContext context, TimeSpan entityTtl)
    {
        Context = context;
        DbSet = context.Set<TEntity>();
        EntityTtl = entityTtl;
    }

    /// <summary>
    /// Returns the whole collection as IQueryable
    /// </summary>
    public IQueryable<TEntity> AsQueryable()
    {
        return DbSet;
    }

    /// <summary>
    /// Returns a IEnumerable list of all existing items in the collection
    /// using the given filter and/or sort order
    /// </summary>
    public virtual IEnumerable<TEntity> Get(Expression<Func<TEntity, bool>>? filter = null, Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>>? orderBy = null, string includeProperties = "")
    {
        var query = GetBase(filter, includeProperties);

        return orderBy != null ? orderBy(query).ToList() : query.ToList();
    }

    /// <summary>
    /// Returns a IEnumerable list of all existing items in the collection
    /// using the given filter and/or sort order and use pagination skiping items
    /// and taking a limit of items
    /// </summary>
    public virtual IEnumerable<TEntity> GetWithPagination(Expression<Func<TEntity, bool>> filter, Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy, int start, int limit, out int total, string includeProperties = "")
    {
        var query = GetBase(filter, includeProperties);

        // The count is taken after filtering but before Skip and Take, so it covers every match:
        // with 45 matches, start 20 and limit 10, ten items return and total is 45.
        total = query.Count();

        // LINQ to Entities needs an ordered query before Skip, so UpdatedAt ascending is the order
        // when none is given.
        return orderBy != null
            ? orderBy(query).Skip(start).Take(limit).ToList()
            : query.OrderBy(e => e.UpdatedAt).Skip(start).Take(limit).ToList();
    }

    /// <summary>
    /// Retrieves a IEnumerable of all the existing items in the collection matching the filter
    /// </summary>
    public IEnumerable<TEntity> GetByFilter(string filter)
    {
        var tableName = DbSet.GetTableName();

        var query = $"SELECT * FROM {tableName}";
        if (!string.IsNullOrWhiteSpace(filter))
        {
            // The filter text is appended verbatim as the WHERE clause, so it must be valid SQL
            // for this table's columns.
            query += $" WHERE {filter}";
        }

        var result = DbSet.SqlQuery(query);

        return result.ToList();
    }

    /// <summary>
    /// Returns a item from the collectio using the ID as key
    /// </summary>
    public virtual TEntity GetByID(object id)
    {
        // Find looks at entities the context already tracks before it queries, and returns null
        // when no row has that key.
        return DbSet.Find(id);
    }


    /// <summary>
    /// Inserts a new entity in the collection
    /// The items cannout duplicate
    /// </summary>
    public virtual void Insert(TEntity entity)
    {
        SetEntityExpiration(entity);

        DbSet.Add(entity);
    }
    /// <summary>
    /// Deletes a item using its ID as key
    /// </summary>
    public virtual void Delete(object id)
    {
        var entityToDelete = DbSet.Find(id);
        // An unknown id is ignored without error.
        if (entityToDelete == null)
        {
            return;
        }

        Delete(entityToDelete);
    }

    /// <summary>
    /// Deletes a item using the entity as key
    /// </summary>
    public virtual void Delete(TEntity entity)
    {
        // Remove needs a tracked entity, so a detached instance, such as one built from key values
        // only, is attached first.
        if (Context.Entry(entity).State == EntityState.Detached)
        {
            DbSet.Attach(entity);
        }

        DbSet.Remove(entity);
    }

    /// <summary>
    /// Updates an existing item in the collection
    /// </summary>
    public virtual void Update(TEntity entity)
    {
        SetEntityExpiration(entity);

        // Attaching and then marking the entity Modified makes the next save write every column,
        // including the new timestamps.
        DbSet.Attach(entity);

        Context.Entry(entity).State = EntityState.Modified;
    }

    /// <summary>
    /// Return true or false depending if the item exists in the collection or not
    /// using predicate as filter
    /// </summary>
    public virtual bool Exists(Expression<Func<TEntity, bool>>? predicate = null)
    {
        if (predicate == null)
        {
            return DbSet.Any();
        }

        return DbSet.Any(predicate);
    }

    /// <summary>
    /// Deletes all the items in the collection
    /// </summary>
    public virtual void Clear()
    {
        var query = "DELETE FROM " + DbSet.GetTableName();

        // This runs at once rather than on save, and entities the context already tracks are left
        // in memory.
        Context.Database.ExecuteSqlCommand(query);
    }

    /// <summary>
    /// Marks the item as expired by setting its expiration date in the past
    /// </summary>
    public virtual void Invalidate(TEntity entity)
    {
        // DateTime.MinValue is earlier than any real time, so the row counts as expired but stays
        // stored.
        entity.ExpireAt = DateTime.MinValue;

        DbSet.Attach(entity);
        Context.Entry(entity).State = EntityState.Modified;
    }

    /// <summary>
    /// Cleans all the entity cache data by setting expiration date in the past
    /// </summary>
    public virtual void InvalidateAll()
    {
        var dateTimeAsString = DateTime.MinValue.ToSqlDate();

        // This has the same effect as Invalidate on every row in one statement, with the date sent
        // as a quoted string literal.
        var query = $"UPDATE {DbSet.GetTableName()} SET ExpireAt = '{dateTimeAsString}'";

        Context.Database.ExecuteSqlCommand(query);
    }

    /// <summary>
    /// Returns the collection as IQueryable using include props to eager load properties
    /// and filtering the results using the given predicate
    /// </summary>
    protected virtual IQueryable<TEntity> GetBase(Expression<Func<TEntity, bool>>? filter, string includeProperties)
    {
        IQueryable<TEntity> query = DbSet;

        if (filter != null)
        {
            query = query.Where(filter);
        }

        if (!string.IsNullOrEmpty(includeProperties))
        {
            // Names are split on commas and empty entries are dropped, so "A,,B" includes A and B.
            // Names are not trimmed, so a space after a comma becomes part of the path.
            foreach (var includeProperty in includeProperties.Split
                (new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(includeProperty);
            }
        }

        return query;
    }

    /// <summary>
    /// Sets the TblEntity.ExpireAt to either DateTime.MaxValue
    /// or the a timestamp based on DateTime.Now + EntityTtl
    /// depening on whether EntityTtl is TimeSpan.MaxValue
    /// </summary>
    private void SetEntityExpiration(TEntity entity)
    {
        entity.UpdatedAt = DateTime.Now;
        // With a 30-minute TTL and an update at 10:00, ExpireAt is 10:30. Checking for MaxValue
        // first avoids adding TimeSpan.MaxValue to a date, which would overflow and throw.
        entity.ExpireAt = EntityTtl == TimeSpan.MaxValue ? DateTime.MaxValue : entity.UpdatedAt + EntityTtl;
    }
}
