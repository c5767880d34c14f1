/*
 * Turns a cached row into its JSON-deserialized entity paired with an expiry flag, plus a Children
 * list that callers can fill to build a tree.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

public class EntityWithExpiration<TEntity>
{
    public TEntity Entity { get; }

    public List<EntityWithExpiration<TEntity>> Children { get; } = new List<EntityWithExpiration<TEntity>>();

    public bool IsExpired { get; }

    public EntityWithExpiration(TEntity entity, bool isExpired)
    {
        Entity = entity;
        IsExpired = isExpired;
    }
}
    
internal static class EntityWithExpirationHelper
{
    public static EntityWithExpiration<TEntity> GetEntityWithExpiration<TEntity>(this TblEntity tblEntity)
    {
        // The expiry flag is taken once here and stays the same as time passes.
        return new EntityWithExpiration<TEntity>(DeserializeObject<TEntity>(tblEntity.Content), tblEntity.IsExpired());
    }
    
    private static TEntity DeserializeObject<TEntity>(byte[] value)
    {
        return JsonConvert.DeserializeObject<TEntity>(DbCachingService.SerializationEncoding.GetString(value));
    }
}
