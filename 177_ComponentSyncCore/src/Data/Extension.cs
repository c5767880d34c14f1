/*
 * Infers the database kind from the connection string and quotes table names to match it.
 */
using System.Data.Common;

namespace ComponentSync.Core.Data;

public static class Extension
{
    public static DatabaseType GetDatabaseType(this DbConnection connection)
    {
        return connection.ConnectionString.Contains("MSDASQL")
            ? DatabaseType.OdbcMySql
            : DatabaseType.OleDb;
    }

    public static string GetDelimitedName(this DbConnection connection, string table)
    {
        // Closing quote characters are doubled, so a]b becomes [a]]b]; a null name yields empty
        // delimiters.
        return connection.GetDatabaseType() == DatabaseType.OdbcMySql
            ? $"`{table?.Replace("`", "``")}`"
            : $"[{table?.Replace("]", "]]")}]";
    }
}
