/*
 * Small helpers shared by the cache repositories: a fixed invariant-culture timestamp format for
 * dates spliced into SQL text, an expiry check against local time, and a string read that returns
 * null for NULL.
 */
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using System;
using System.Data.SQLite;
using System.Globalization;
using System.Text;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data
{
    internal static class DataExtensions
    {
        public static string ToSqlDate(this DateTime dateTime) => dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

        public static bool IsExpired(this TblEntity entity) => entity.ExpireAt < DateTime.Now;

        public static string GetStringNullable(this SQLiteDataReader reader, int fieldIndex)
        {
            if (reader.IsDBNull(fieldIndex))
                return null;

            return reader.GetString(fieldIndex);
        }
    }
}
