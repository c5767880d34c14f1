using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Data;
using ComponentSync.Core.Models;

namespace ComponentSync.Core.Editing
{
    /// <summary>
    /// The data sources and tables added to a configuration in one go.
    /// </summary>
    public class AddedDataSourcesAndTables
    {
        public List<DatabaseDataSource> DataSources { get; } = new List<DatabaseDataSource>();

        public List<DataSourceTable> Tables { get; } = new List<DataSourceTable>();
    }

    /// <summary>
    /// Adds file-based data sources (Access and Excel files, folders of CSV files, database
    /// libraries) to a configuration: each path becomes a database data source over its OLE DB
    /// connection string, with every table its schema lists.
    /// </summary>
    public static class FileBasedDataSourcesEditorHelper
    {
        private const string DbLibExtension = ".DbLib";
        private const string ConnectionStringKey = "ConnectionString=";

        /// <summary>
        /// Database libraries are components' sources, so only component synchronization takes them.
        /// </summary>
        public static bool SupportsDbLibs(SynchronizationConfiguration configuration) =>
            configuration is ComponentSyncConfiguration;

        public static bool IsSupportedFileType(string path) =>
            IsDbLib(path) || OleDbConnectionStringBuilderHelper.TryDetectDatabaseType(path) != FileDataSourceType.Unknown;

        /// <summary>
        /// Adds a data source for each path with all its tables; a path that is already a data
        /// source, or whose connection string or schema cannot be read, is reported through onError
        /// (path, error text, exception) and skipped.
        /// </summary>
        public static async Task<AddedDataSourcesAndTables> AddDataSourcesAndTablesAsync(SynchronizationConfiguration configuration,
            IEnumerable<string> paths, Action<string, string, Exception> onError)
        {
            var added = new AddedDataSourcesAndTables();
            foreach (var path in paths)
            {
                string connectionString;
                DbTableInfo[] tables;
                try
                {
                    connectionString = GetConnectionString(path);
                    if (configuration.DataSources.HasDatabaseDataSource(connectionString))
                    {
                        onError?.Invoke(path, "The data source is already added", null);
                        continue;
                    }
                    tables = await Task.Run(() => DbSchemaLoader.LoadSchema(connectionString));
                }
                catch (Exception e)
                {
                    onError?.Invoke(path, e.Message, e);
                    continue;
                }

                var dataSource = configuration.DataSources.AddDatabaseDataSource(connectionString, path);
                added.DataSources.Add(dataSource);
                foreach (var table in tables)
                {
                    added.Tables.Add(dataSource.Tables.Add(table.Schema, table.Name));
                }
            }
            return added;
        }

        private static bool IsDbLib(string path) =>
            File.Exists(path) && string.Equals(Path.GetExtension(path), DbLibExtension, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// A database library names its connection string (a ConnectionString= line); any other
        /// file or folder gets the OLE DB string of its kind.
        /// </summary>
        private static string GetConnectionString(string path)
        {
            if (IsDbLib(path))
            {
                var line = File.ReadAllLines(path).Select(l => l.Trim())
                    .FirstOrDefault(l => l.StartsWith(ConnectionStringKey, StringComparison.OrdinalIgnoreCase));
                if (string.IsNullOrEmpty(line) || line.Length == ConnectionStringKey.Length)
                    throw new InvalidDataException("The database library names no connection string");
                return line.Substring(ConnectionStringKey.Length);
            }

            var type = OleDbConnectionStringBuilderHelper.TryDetectDatabaseType(path);
            if (type == FileDataSourceType.Unknown)
                throw new NotSupportedException("Not supported type of data source");
            return OleDbConnectionStringBuilderHelper.CreateConnectionStringForPath(path, type);
        }
    }
}
