/*
 * Models named data sources that belong to a synchronization configuration and own a collection of
 * tables. DataSourceCollection keeps each source in two places: a name-keyed dictionary for
 * lookups, and a list that keeps insertion order for enumeration, index access and equality.
 * Adding a source builds a unique name and then notifies the configuration. Removing one detaches
 * it, takes it out of both stores, and then notifies the configuration. After a source is
 * detached, its Remove call does nothing because Configuration is null.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace ComponentSync.Core.Configuration
{
    public abstract class DataSource
    {
        internal abstract DataSourceStoreData ToStoreData(bool isKeepLifecycleStateSupported, bool isPartChoiceMappingsSupported);

        internal abstract Data.DataSourceTableDataLoader GetDataLoader(string schemaName, string tableName);

        /// <summary>
        /// Any store type other than DatabaseDataSourceStoreData returns null.
        /// </summary>
        internal static DataSource FromStoreData(SynchronizationConfiguration configuration, DataSourceStoreData dataSourceStoreData)
        {
            if (dataSourceStoreData is DatabaseDataSourceStoreData databaseDataSourceSetting)
                return DatabaseDataSource.FromStoreData(configuration, databaseDataSourceSetting);

            return null;
        }

        public SynchronizationConfiguration Configuration { get; private set; }

        /// <summary>
        /// A blank or whitespace-only name also throws ArgumentNullException, not
        /// ArgumentException.
        /// </summary>
        protected DataSource(SynchronizationConfiguration configuration, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullException(nameof(name));

            Name = name;
            Tables = new DataSourceTableCollection(this);
            Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public string Name { get; }

        public DataSourceTableCollection Tables { get; }

        /// <summary>
        /// Removal goes through the collection so that the dictionary, the list and the
        /// notification stay in step.
        /// </summary>
        public void Remove() => Configuration?.DataSources.Remove(Name);

        internal void Detach() => Configuration = null;
    }

    public class DataSourceCollection : IEnumerable<DataSource>
    {
        /// <summary>
        /// The dictionary and the list must always hold the same sources. Every add and remove
        /// below updates both.
        /// </summary>
        private readonly Dictionary<string, DataSource> dataSourcesMap = new Dictionary<string, DataSource>();
        private readonly List<DataSource> dataSourcesList = new List<DataSource>();

        public DataSourceCollection(SynchronizationConfiguration configuration)
        {
            Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public SynchronizationConfiguration Configuration { get; }

        public IEnumerator<DataSource> GetEnumerator() => dataSourcesList.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => dataSourcesList.GetEnumerator();

        public int Count => dataSourcesList.Count;

        /// <summary>
        /// Returns null for an unknown name. A null name throws, because Dictionary.TryGetValue
        /// rejects null keys.
        /// </summary>
        public DataSource this[string dataSourceName] =>
            dataSourcesMap.TryGetValue(dataSourceName, out var d) ? d : null;

        public DataSource this[int index] => dataSourcesList[index];

        public bool HasDatabaseDataSource(string oleDbConnectionString) =>
            GetDatabaseDataSource(oleDbConnectionString) != null;

        /// <summary>
        /// Both connection strings are parsed and compared with EquivalentTo, which compares
        /// key/value pairs. Two strings that differ only in key order or key casing therefore
        /// match. Every stored connection string is parsed again on each call.
        /// </summary>
        public DatabaseDataSource GetDatabaseDataSource(string oleDbConnectionString) =>
            dataSourcesList.OfType<DatabaseDataSource>().FirstOrDefault(
                d => new OleDbConnectionStringBuilder(d.ConnectionString).EquivalentTo(new OleDbConnectionStringBuilder(oleDbConnectionString)));

        /// <summary>
        /// Throws if an equivalent connection string is already present. Example: with no base
        /// name, "Provider=...;Data Source=C:\lib\parts.xlsx" gives "parts". If "parts" is taken,
        /// the name becomes "parts1", then "parts2".
        /// </summary>
        public DatabaseDataSource AddDatabaseDataSource(string dbConnectionString, string dataSourceNameBase = null)
        {
            if (HasDatabaseDataSource(dbConnectionString))
                throw new ArgumentException("Data source with same connection string already exists");

            if (dataSourceNameBase == null)
                dataSourceNameBase = GetDataSourceName(dbConnectionString);

            // The file name is stripped even when a base name is supplied, so a base of "x.y"
            // becomes "x".
            dataSourceNameBase = GenerateUniqueDataSourceName(System.IO.Path.GetFileNameWithoutExtension(dataSourceNameBase));

            var dataSource = new DatabaseDataSource(Configuration, dataSourceNameBase, dbConnectionString);
            dataSourcesMap.Add(dataSource.Name, dataSource);
            dataSourcesList.Add(dataSource);

            Configuration.NotifyDataSourceAdded(dataSource);

            return dataSource;
        }

        /// <summary>
        /// Returns false for an unknown name. The source is detached before the configuration is
        /// told, so handlers of the notification already see it without a configuration.
        /// </summary>
        public bool Remove(string dataSourceName)
        {
            if (!dataSourcesMap.TryGetValue(dataSourceName, out var dataSource))
                return false;

            dataSource.Detach();

            dataSourcesList.Remove(dataSource);
            dataSourcesMap.Remove(dataSourceName);

            Configuration.NotifyDataSourceRemoved(dataSource);

            return true;
        }

        public override bool Equals(object obj)
        {
            return obj is DataSourceCollection c && Equals(c);
        }

        /// <summary>
        /// The hash is constant, so it always agrees with the element-wise Equals below.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// The comparison depends on order: the same sources in a different order count as unequal.
        /// </summary>
        protected bool Equals(DataSourceCollection other)
        {
            if (Count != other.Count)
                return false;

            for (int i = 0; i < dataSourcesList.Count; i++)
            {
                if (!Equals(dataSourcesList[i], other.dataSourcesList[i]))
                    return false;
            }

            return true;
        }

        public void Clear()
        {
            // Loops over a copy, because each Remove call changes dataSourcesList while the loop
            // runs.
            foreach (var dataSource in dataSourcesList.ToArray())
                dataSource.Remove();
        }

        /// <summary>
        /// Used for loading. It does not generate names, check connection strings or send
        /// notifications. A duplicate name throws from Dictionary.Add, after the earlier items have
        /// already been added.
        /// </summary>
        internal void AddRange(IEnumerable<DataSource> dataSources)
        {
            foreach (var ds in dataSources)
            {
                dataSourcesMap.Add(ds.Name, ds);
                dataSourcesList.Add(ds);
            }
        }

        private string GetDataSourceName(string oleDbConnectionString)
        {
            return new OleDbConnectionStringBuilder(oleDbConnectionString).DataSource;
        }

        /// <summary>
        /// A null or empty start falls back to "DataSource". The loop appends 1, 2 and so on until
        /// the name is free. For example, with "DataSource" and "DataSource1" taken, the result is
        /// "DataSource2".
        /// </summary>
        private string GenerateUniqueDataSourceName(string initialDataSourceName)
        {
            var baseDataSourceName = !string.IsNullOrEmpty(initialDataSourceName) ? initialDataSourceName : "DataSource";
            var dataSourceName = baseDataSourceName;
            var n = 0;
            while (dataSourcesMap.ContainsKey(dataSourceName))
                dataSourceName = baseDataSourceName + (++n);
            return dataSourceName;
        }
    }
}
