/*
 * Base class for a table in a data source. It is identified by schema and name, holds parameter
 * mappings, and gets its data loader from its data source. FromStoreData picks the concrete
 * subclass from the type of the store object. The protected SetValue and SetValueAndNotify helpers
 * let subclasses change fields and notify the configuration only on a real change. A detached
 * table has a null DataSource, so loading, removing and notifying all turn into no-ops.
 */
using System;
using System.Collections.Generic;

namespace ComponentSync.Core.Configuration
{
    public abstract class DataSourceTable
    {
        internal abstract DataSourceTableStoreData ToStoreData(bool isKeepLifecycleStateSupported, bool isPartChoiceMappingsSupported);

        /// <summary>
        /// Any store subtype other than the component and part ones throws NotSupportedException.
        /// </summary>
        public static DataSourceTable FromStoreData(DatabaseDataSource dataSource, DataSourceTableStoreData tableStoreData)
        {
            if (tableStoreData is ComponentDataSourceTableStoreData componentTableStoreData)
                return ComponentDataSourceTable.FromStoreData(dataSource, componentTableStoreData);

            if (tableStoreData is PartDataSourceTableStoreData partTableStoreData)
                return PartDataSourceTable.FromStoreData(dataSource, partTableStoreData);

            throw new NotSupportedException($"Not supported type of {nameof(DataSourceTableStoreData)}: {tableStoreData.GetType()}");
        }

        protected DataSourceTable(DataSource dataSource, string schema, string name)
        {
            DataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
            Schema = schema;
            Name = name;
            ParameterMappings = new ParameterMappingCollection(this);
        }

        public string Schema { get; }

        public string Name { get; }

        public string FullName => Utility.GetFullTableName(Schema, Name);

        public DataSource DataSource { get; private set; }

        public ParameterMappingCollection ParameterMappings { get; }

        /// <summary>
        /// Returns null after the table is detached.
        /// </summary>
        public Data.DataSourceTableDataLoader GetDataLoader() => DataSource?.GetDataLoader(Schema, Name);

        public void Remove() => DataSource?.Tables.Remove(Schema, Name);

        public override string ToString()
        {
            // A detached table prints with a " - DETACHED" suffix instead of its data source name.
            return DataSource != null ? DataSource.Name + "." + FullName : FullName + " - DETACHED";
        }

        internal void Detach() => DataSource = null;

        protected void SetValueAndNotify<T>(ref T fieldValue, T value)
        {
            if (SetValue(ref fieldValue, value))
                DataSource?.Configuration?.NotifyDataSourceTablePropertiesChanged(this);
        }

        /// <summary>
        /// Uses object.Equals, so strings compare by value and value types are boxed. Returns true
        /// only when the field was changed.
        /// </summary>
        protected bool SetValue<T>(ref T fieldValue, T value)
        {
            if (Equals(fieldValue, value))
                return false;

            fieldValue = value;
            return true;
        }
    }
}
