/*
 * Keeps one DataSourceTableMapper per configured data-source table and exposes each to callers by
 * table. At startup, the existing-mapping initializer loads the schema of each database source. It
 * then drops configured tables that the schema no longer lists, and builds and fixes a mapper for
 * each remaining table. The single-table entry points create a fresh mapper, replacing any earlier
 * one under the same key. A mapper is dropped when the configuration raises its table-removed
 * event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using ComponentSync.Core.Configuration;
using LibraryMigrator.Engine.Interfaces;
using RT_LoggerInterfaces;
using ComponentSync.Core.Data;
using System.Xml.Linq;
using ComponentSync.Core.Models;

namespace ComponentSync.Server.Mapping
{
    public class ComponentMapper : IDataMapper
    {
        /// <summary>
        /// Keys are the data source name concatenated directly with the table's full name; for
        /// example, source "Main" and table "dbo.Parts" give the key "Maindbo.Parts".
        /// </summary>
        private readonly Dictionary<string, DataSourceTableMapper> tableMappers = new Dictionary<string, DataSourceTableMapper>();
        private readonly ILogger log = LoggerManager.GetLogger();


        public ComponentMapper(ComponentSyncConfiguration componentSyncConfiguration, ComponentMappingAssistant mappingAssistant, IServerDataProvider serverDataProvider)
        {
            MappingAssistant = mappingAssistant;
            Configuration = componentSyncConfiguration;
            ServerDataProvider = serverDataProvider;
            // Without this subscription, mappers for tables removed from the configuration would
            // stay in the dictionary and GetTableMapper would still return them.
            Configuration.DataSourceTableRemoved += OnDataSourceTableRemoved;
        }


        public ComponentMappingAssistant MappingAssistant { get; }

        public IServerDataProvider ServerDataProvider { get; }


        public ComponentSyncConfiguration Configuration { get; }

        
        public async Task InitializeForExistingMappingAndFixIssuesAsync()
        {
            log.Debug("Initializing DataMapper for existing configuration");
            foreach (var dataSource in Configuration.DataSources)
            {
                DbTableInfo[] tables = null;
                if (dataSource is DatabaseDataSource dbDataSource)
                {
                    try
                    {
                        // The schema load runs on the thread pool so the blocking call doesn't
                        // hold the caller's thread. If it fails, none of that source's tables get
                        // a mapper, and none are removed from the configuration.
                        tables = await Task.Run(() => DbSchemaLoader.LoadSchema(dbDataSource.ConnectionString));
                    }
                    catch (Exception e)
                    {
                        log.Error($"Failed to load list of tables for '{dataSource.Name}':\n{e}");
                        continue;
                    }
                }
                // Removal waits until the loop ends, so dataSource.Tables isn't changed while it
                // is being enumerated.
                var tablesToRemove = new List<DataSourceTable>();
                foreach (var table in dataSource.Tables.Cast<ComponentDataSourceTable>())
                {
                    // If the data source is not a DatabaseDataSource, tables stays null, so no
                    // configured table of that source is checked against a schema.
                    if (tables != null && tables.FirstOrDefault(t => t.FullName == table.FullName) == null)
                    {
                        log.Warn($"Table '{table.FullName}' doesn't exists in data source '{dataSource.Name}' anymore. It will be removed from configuration.");
                        tablesToRemove.Add(table);
                        continue;
                    }

                    var mapper = new DataSourceTableMapper(this, table);
                    tableMappers[dataSource.Name + table.FullName] = mapper;
                    // Each table's mapper is awaited before the next table is processed.
                    // DataSourceTableMapperFixOptions.None is passed as the fix options.
                    await mapper.InitializeForExistingMappingAndFixIssuesAsync(DataSourceTableMapperFixOptions.None);
                }
                tablesToRemove.ForEach((t) => t.Remove());
            }
            log.Trace("Initializing DataMapper for existing configuration finished");
        }        

        public DataSourceTableMapper GetTableMapper(ComponentDataSourceTable dataSourceTable)
        {
            // Returns null when no mapper was registered, for example for a table whose source
            // schema failed to load.
            if (tableMappers.TryGetValue(dataSourceTable.DataSource.Name + dataSourceTable.FullName, out var tm))
            {
                return tm;
            }
            return null;
        }

        public async Task AutoMapTableAsync(DataSourceTable table)
        {
            // Only a ComponentDataSourceTable can be auto-mapped; any other table type throws
            // ArgumentException.
            if (!(table is ComponentDataSourceTable))
            {
                throw new ArgumentException("table");
            }
            var ct = (ComponentDataSourceTable)table;
            var mapper = new DataSourceTableMapper(this, ct);
            // The mapper is registered before auto-mapping starts, so GetTableMapper already
            // returns it while AutoMapAsync is still running.
            tableMappers[table.DataSource.Name + table.FullName] = mapper;

            await mapper.AutoMapAsync();
        }

        public async Task InitializeForExistingMappingAndFixIssuesAsync(DataSourceTable table, DataSourceTableMapperFixOptions options)
        {
            // There is no type check here, so the direct cast throws InvalidCastException for any
            // other table type.
            var ct = (ComponentDataSourceTable)table;
            var mapper = new DataSourceTableMapper(this, ct);
            tableMappers[table.DataSource.Name + table.FullName] = mapper;

            await mapper.InitializeForExistingMappingAndFixIssuesAsync(options);
        }


        private void OnDataSourceTableRemoved(object sender, DataSourceTableEventArgs e)
        {
            // Uses the same key as registration. Dictionary.Remove returns false for a missing
            // key, so tables that never had a mapper are ignored.
            tableMappers.Remove(e.DataSource.Name + e.Table.FullName);
        }
    }
}
