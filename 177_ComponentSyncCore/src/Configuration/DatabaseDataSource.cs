/*
 * A data source reached through an OLE DB connection string. It can be rebuilt from store data,
 * written back to store data, and can create a database loader for any of its tables. Equality
 * compares the connection string and the tables, and the hash uses the name.
 */
using System.Data.OleDb;
using ComponentSync.Core.Data;
using System.Collections.Generic;
using System.Linq;

namespace ComponentSync.Core.Configuration
{
    public class DatabaseDataSource : DataSource
    {
        internal static DatabaseDataSource FromStoreData(SynchronizationConfiguration configuration, DatabaseDataSourceStoreData storeData)
        {
            var dataSource = new DatabaseDataSource(configuration, storeData.Name, storeData.ConnectionString);
            // Tables are added after construction because each table needs this data source as its
            // owner.
            dataSource.Tables.AddRange(storeData.Tables.Select(tableStoreData => DataSourceTable.FromStoreData(dataSource, tableStoreData)));
            return dataSource;
        }

        public DatabaseDataSource(SynchronizationConfiguration configuration, string name, string oleDbConnectionString)
            : base(configuration, name)
        {
            ConnectionString = oleDbConnectionString;
        }

        public string ConnectionString { get; }

        public override bool Equals(object obj)
        {
            return obj is DatabaseDataSource d && Equals(d);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        /// <summary>
        /// Connection strings are compared as exact strings here, unlike GetDatabaseDataSource,
        /// which parses them. Name is not compared.
        /// </summary>
        protected bool Equals(DatabaseDataSource other) =>
            ConnectionString == other.ConnectionString &&
            Equals(Tables, other.Tables);

        internal override Data.DataSourceTableDataLoader GetDataLoader(string schemaName, string tableName) =>
            new DbDataSourceTableDataLoader(ConnectionString, schemaName, tableName);

        internal override DataSourceStoreData ToStoreData(bool isKeepLifecycleStateSupported, bool isPartChoiceMappingsSupported) =>
            new DatabaseDataSourceStoreData
            {
                Name = Name,
                Tables = Tables.Select(t => t.ToStoreData(isKeepLifecycleStateSupported, isPartChoiceMappingsSupported)).ToList(),
                ConnectionString = ConnectionString
            };

        public override string ToString() =>
            $"{nameof(DatabaseDataSource)} {Name}";
    }
}
