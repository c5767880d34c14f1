/*
 * Reads rows from one database table by building a SELECT over delimited names and handing back a
 * lazy result. LoadData opens the connection and starts a reader, then returns DataSourceTableData
 * holding the column names, a row sequence that is only read while it is enumerated, and a Closer
 * that owns the reader, command and connection. The connection therefore stays open after LoadData
 * returns, until the Closer is disposed. If anything fails before the result is built, the
 * connection is disposed and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace ComponentSync.Core.Data
{
    /// <summary>
    /// Reads a database table through its OLE DB connection string (opened by
    /// <see cref="DbConnectionHelper"/>); names are quoted as <see cref="Extension.GetDelimitedName"/>
    /// does for that connection.
    /// </summary>
    internal class DbDataSourceTableDataLoader : DataSourceTableDataLoader
    {
        private readonly string connectionString;
        private readonly string schemaName;
        private readonly string tableName;

        public DbDataSourceTableDataLoader(string connectionString, string schemaName, string tableName)
        {
            this.connectionString = connectionString;
            this.schemaName = schemaName;
            this.tableName = tableName;
        }

        public override DataSourceTableData LoadData(string[] columnNames, int? maxRowCount = null)
        {
            DbConnection connection = DbConnectionHelper.CreateConnection(connectionString);
            try
            {
                connection.Open();

                var command = connection.CreateCommand();
                // A null or empty column list selects "*". Example: schema "dbo", table "Parts"
                // and columns A and B give SELECT A, B FROM dbo.Parts, with each name quoted by
                // GetDelimitedName.
                var columns = columnNames == null || columnNames.Length == 0
                    ? "*"
                    : string.Join(", ", columnNames.Select(c => connection.GetDelimitedName(c)));
                var table = string.IsNullOrEmpty(schemaName)
                    ? connection.GetDelimitedName(tableName)
                    : connection.GetDelimitedName(schemaName) + "." + connection.GetDelimitedName(tableName);
                command.CommandText = $"SELECT {columns} FROM {table}";

                var reader = command.ExecuteReader();
                // Names come from the reader, so with "*" they are the table's actual columns in
                // the reader's order.
                var names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
                // ReadRows is an iterator, so no row is fetched here; the reader must stay open
                // until the rows have been enumerated.
                return new DataSourceTableData(names, ReadRows(reader, maxRowCount), new Closer(reader, command, connection));
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        private static IEnumerable<object[]> ReadRows(DbDataReader reader, int? maxRowCount)
        {
            var count = 0;
            // The limit is checked before Read, so the reader never advances past the last wanted
            // row; a limit of 0 reads nothing and null means no limit.
            while ((maxRowCount == null || count < maxRowCount) && reader.Read())
            {
                // A fresh array per row, because callers may keep earlier rows while later ones
                // are read.
                var values = new object[reader.FieldCount];
                reader.GetValues(values);
                for (var i = 0; i < values.Length; i++)
                {
                    // DBNull becomes null so consumers only need a single check for a missing
                    // value.
                    if (values[i] is DBNull)
                        values[i] = null;
                }
                count++;
                yield return values;
            }
        }

        /// <summary>
        /// Disposes the items in the order given: reader, then command, then connection.
        /// </summary>
        private sealed class Closer : IDisposable
        {
            private readonly IDisposable[] items;

            public Closer(params IDisposable[] items) => this.items = items;

            public void Dispose()
            {
                foreach (var item in items)
                    item.Dispose();
            }
        }
    }
}
