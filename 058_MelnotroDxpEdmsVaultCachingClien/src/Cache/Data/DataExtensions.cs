/*
 * Helpers for cache rows: reading an entity's [Table] name, formatting times as SQL text and
 * testing expiry.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data;

internal static class DataExtensions
{
    public static string GetTableName<TEntity>(this DbSet<TEntity> dbSet) where TEntity : class
    {
        var type = typeof(TEntity);
        // Inherited attributes also count, and a type without [Table] throws. For example,
        // DbSet<TblFolder> yields "Folders".
        var attribute = type.GetCustomAttributes(typeof(TableAttribute), true).FirstOrDefault() as TableAttribute;

        if (attribute == null)
        {
            throw new Exception("No table name specified for entity: " + type.Name);
        }

        return attribute.Name;
    }

    public static string ToSqlDate(this DateTime dateTime)
    {
        return dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
    }

    public static bool IsExpired(this TblEntity entity)
    {
        // Compares with local time, so a row whose ExpireAt equals the current time is not
        // expired.
        return entity.ExpireAt < DateTime.Now;
    }
}
