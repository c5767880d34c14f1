using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ComponentSync.Core.Data;

namespace ComponentSync.Core.Models
{
    /// <summary>
    /// A table (or view) of a database as its schema lists it.
    /// </summary>
    public class DbTableInfo
    {
        public DbTableInfo(string schema, string name)
        {
            Schema = schema;
            Name = name;
        }

        public string Schema { get; }

        public string Name { get; }

        public string FullName => Utility.GetFullTableName(Schema, Name);
    }

    /// <summary>
    /// Lists the tables and views of a database through its OLE DB connection string (opened by
    /// <see cref="DbConnectionHelper"/>): an OLE DB connection by its schema's table list, one over
    /// ODBC (MSDASQL: the MySQL and PostgreSQL database libraries) by the database's
    /// INFORMATION_SCHEMA, where a table of the connection's own database (MySQL's schema) has no
    /// schema name.
    /// </summary>
    public static class DbSchemaLoader
    {
        private const string InformationSchemaTables =
            "SELECT TABLE_SCHEMA, TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE (TABLE_SCHEMA = ? OR TABLE_CATALOG = ?) " +
            "AND TABLE_SCHEMA NOT IN ('information_schema', 'pg_catalog') AND TABLE_TYPE IN ('BASE TABLE', 'VIEW') ORDER BY TABLE_SCHEMA, TABLE_NAME";

        public static DbTableInfo[] LoadSchema(string oleDbConnectionString)
        {
            using (var connection = DbConnectionHelper.CreateConnection(oleDbConnectionString))
            {
                connection.Open();
                var tables = new List<DbTableInfo>();
                if (DbUtils.IsOleDbProviderForOdbcDrivers(oleDbConnectionString))
                {
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = InformationSchemaTables;
                        foreach (var value in new[] { connection.Database, connection.Database })
                        {
                            var parameter = command.CreateParameter();
                            parameter.Value = value;
                            command.Parameters.Add(parameter);
                        }
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var schema = Convert.ToString(reader[0]);
                                tables.Add(new DbTableInfo(schema == connection.Database ? null : schema, Convert.ToString(reader[1])));
                            }
                        }
                    }
                    return tables.ToArray();
                }

                foreach (DataRow row in connection.GetSchema("Tables").Rows)
                {
                    var type = Convert.ToString(row["TABLE_TYPE"]);
                    if (!string.Equals(type, "TABLE", StringComparison.OrdinalIgnoreCase) && !string.Equals(type, "VIEW", StringComparison.OrdinalIgnoreCase))
                        continue;
                    var schema = Convert.ToString(row["TABLE_SCHEMA"]);
                    tables.Add(new DbTableInfo(string.IsNullOrEmpty(schema) ? null : schema, Convert.ToString(row["TABLE_NAME"])));
                }
                return tables.ToArray();
            }
        }
    }
}
