using System;
using System.Collections.Generic;
using System.Linq;

namespace ComponentSync.Core.Configuration
{
    /// <summary>
    /// The tables of one data source, in the order they were added.
    /// </summary>
    public class DataSourceTableCollection : IEnumerable<DataSourceTable>
    {
        private readonly List<DataSourceTable> tables = new List<DataSourceTable>();

        public DataSourceTableCollection(DataSource dataSource)
        {
            DataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
        }

        public DataSource DataSource { get; }

        /// <summary>
        /// The table of the given full name (schema.name, or name without a schema); null when there
        /// is none.
        /// </summary>
        public DataSourceTable this[string fullTableName] =>
            tables.FirstOrDefault(t => t.FullName == fullTableName);

        public IEnumerator<DataSourceTable> GetEnumerator() => tables.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => tables.GetEnumerator();

        public bool Remove(string schemaName, string tableName)
        {
            var table = tables.FirstOrDefault(t => t.Schema == schemaName && t.Name == tableName);
            if (table == null)
                return false;

            table.Detach();
            tables.Remove(table);
            DataSource.Configuration?.NotifyDataSourceTableRemoved(DataSource, table);
            return true;
        }

        /// <summary>
        /// Adds a table of the configuration's kind and notifies; an existing table of the same
        /// name is returned as it is.
        /// </summary>
        internal DataSourceTable Add(string schemaName, string tableName)
        {
            var table = tables.FirstOrDefault(t => t.Schema == schemaName && t.Name == tableName);
            if (table != null)
                return table;

            table = DataSource.Configuration.CreateTable(DataSource, schemaName, tableName);
            tables.Add(table);
            DataSource.Configuration.NotifyDataSourceTableAdded(DataSource, table);
            return table;
        }

        /// <summary>
        /// Adds loaded tables without notifying.
        /// </summary>
        internal void AddRange(IEnumerable<DataSourceTable> items) => tables.AddRange(items);

        public override bool Equals(object obj) =>
            obj is DataSourceTableCollection other && tables.SequenceEqual(other.tables);

        public override int GetHashCode() => 0;
    }
}
