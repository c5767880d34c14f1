using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Editing;
using ComponentSync.Server.Mapping;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.CategoryRecognizer;
using LibraryMigrator.Engine.Interfaces;
using Melnotro.Tests.HostTests;
using Melnotro.Tests.LibraryMigratorEngine;
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using Xunit;

namespace Melnotro.Tests.ComponentSyncServer
{
    /// <summary>
    /// The component sync plug-in (part 179): its start in the host stand-in, and the mapping of a
    /// data source's tables to server components that its document does for its window (the window,
    /// WPF, does not run under Mono). Tables are made in the MariaDB database that .ci/run starts
    /// (componentsync), read over ODBC as the executor reads them.
    /// </summary>
    public class ComponentSyncServerTests : IDisposable
    {
        private const string ConnectionString =
            "Provider=MSDASQL;Driver={MariaDB Unicode};Server=localhost;Database=componentsync;Uid=componentsync;Pwd=componentsync";

        private readonly string dir = Path.Combine(Path.GetTempPath(), "cs179-" + Guid.NewGuid().ToString("N"));
        private readonly string table = "cs179_" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public ComponentSyncServerTests()
        {
            Directory.CreateDirectory(dir);
            // The plug-in logs through the host's log manager.
            var logger = HostObject<ILogger>.Of(new Dictionary<string, Func<object[], object>>());
            var logManager = HostObject<ILogManager>.Of(new Dictionary<string, Func<object[], object>> { ["CreateLogger"] = a => logger });
            var clientApi = HostObject<IClientAPI_Interface>.Of(new Dictionary<string, Func<object[], object>> { ["GetLogManager"] = a => logManager });
            DXP.GlobalVars.Client = HostObject<IClient>.Of(new Dictionary<string, Func<object[], object>> { ["GetClientAPI"] = a => clientApi });
        }

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            Sql($"DROP TABLE IF EXISTS {table}");
            Directory.Delete(dir, true);
        }

        private static void Sql(string sql)
        {
            using (var connection = new OdbcConnection(ConnectionString))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        private void MakeResistors()
        {
            Sql($"CREATE TABLE {table} (Name VARCHAR(40), Description VARCHAR(80), Designator VARCHAR(10), Resistance VARCHAR(20), Unused VARCHAR(20))");
            Sql($"INSERT INTO {table} VALUES ('R-10K', 'Resistor 10k', 'R1', '10k', NULL), ('R-4K7', 'Resistor 4.7k', 'R2', '4.7k', NULL)");
        }

        /// <summary>
        /// The server knows the component types named; it has no templates, folders or life cycles.
        /// </summary>
        private static IServerDataProvider Server(params string[] componentTypes) =>
            HostObject<IServerDataProvider>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["FindFullComponentTypeStrict"] = a => componentTypes.FirstOrDefault(t => string.Equals(t, (string)a[0], StringComparison.OrdinalIgnoreCase)),
                ["GetComponentTemplateInfoList"] = a => new List<ComponentTemplateInfo>(),
                ["GetLifeCycleDefinitionManager"] = a => new LifeCycleDefinitionManager(),
                ["GetRevisionNamingSchemeManager"] = a => new RevisionNamingSchemeManager(),
            });

        private static ComponentMapper Mapper(ComponentSyncConfiguration configuration, IServerDataProvider server) =>
            new ComponentMapper(configuration, new ComponentMappingAssistant(server, new CategoryRecognizerRegistry(server), new ParameterValueConvertor(null)), server);

        /// <summary>
        /// A database library naming the MariaDB database, added as the data sources editor adds one.
        /// </summary>
        private async Task<ComponentDataSourceTable> AddDatabaseLibrary(ComponentSyncConfiguration configuration)
        {
            string dbLib = Path.Combine(dir, "Parts.DbLib");
            File.WriteAllLines(dbLib, new[] { "[DatabaseLinks]", "ConnectionString=" + ConnectionString });
            var added = await FileBasedDataSourcesEditorHelper.AddDataSourcesAndTablesAsync(configuration, new[] { dbLib }, (p, t, e) => throw new Exception(t, e));
            return (ComponentDataSourceTable)added.Tables.Single(t => t.Name == table);
        }

        // The host stand-in starts the plug-in as the host does: its factory gives the module, registered
        // by the server's name; the module makes documents and registers no commands of its own.
        [Fact]
        public void Plugin_starts_in_the_host_as_the_ComponentSync_module()
        {
            string plugin = HostRun.CopyPlugin("ComponentSync.Server.dll", dir);

            var (code, output) = HostRun.Run(plugin, "ComponentSync:Synchronize");

            Assert.True(code == 3, output);
            Assert.Contains("as module ComponentSync", output);
            Assert.Contains("unknown command Synchronize of module ComponentSync", output);
        }

        // A table added from a database library is mapped to the server's components: its category
        // from the designators (a type the server has), each column to the parameter of its name, the
        // ID generated, empty columns left out, the component named by Name.
        [Fact]
        public async Task Added_table_is_mapped_to_the_servers_components()
        {
            MakeResistors();
            var configuration = new ComponentSyncConfiguration();
            var componentTable = await AddDatabaseLibrary(configuration);

            await Mapper(configuration, Server("Resistor")).AutoMapTableAsync(componentTable);

            Assert.Equal("Resistor", componentTable.ComponentType);
            Assert.Equal("Name", componentTable.KeyParameter);
            var mapped = componentTable.ParameterMappings.Where(m => !string.IsNullOrEmpty(m.ColumnName)).Select(m => m.ParameterName + "=" + m.ColumnName);
            Assert.Equal(new[] { "ID=<Auto>", "Name=Name", "Description=Description", "Designator=Designator", "Resistance=Resistance" }, mapped);
        }

        // Stored mappings are checked against the table: a column it no longer has is unmapped (its
        // parameter stays), the key parameter falls back to Name, and a missing ID is generated.
        [Fact]
        public async Task Stored_mapping_of_a_changed_table_is_repaired()
        {
            MakeResistors();
            var configuration = new ComponentSyncConfiguration();
            var componentTable = await AddDatabaseLibrary(configuration);
            componentTable.ParameterMappings.Add("Name", "Name", "Text", true);
            componentTable.ParameterMappings.Add("Tolerance", "Tolerance", "Text", true);
            componentTable.KeyParameter = "Tolerance";

            await Mapper(configuration, Server()).InitializeForExistingMappingAndFixIssuesAsync(componentTable, DataSourceTableMapperFixOptions.None);

            Assert.Equal("Name", componentTable.KeyParameter);
            Assert.Equal(new[] { "ID=<Auto>", "Name=Name", "Tolerance=" },
                componentTable.ParameterMappings.Select(m => m.ParameterName + "=" + m.ColumnName));
        }

        // A saved mapping's data type is read back with the configuration.
        [Fact]
        public async Task Saved_mapping_keeps_its_data_type_when_loaded()
        {
            MakeResistors();
            var configuration = new ComponentSyncConfiguration();
            var componentTable = await AddDatabaseLibrary(configuration);
            componentTable.ParameterMappings.Add("Resistance", "Resistance", "Number", false);
            string file = Path.Combine(dir, "Parts.CmpSync");
            configuration.SaveToFile(file);

            var loaded = SynchronizationConfiguration.LoadFromFile(file).DataSources[0].Tables[componentTable.FullName];
            Assert.Equal("Number", loaded.ParameterMappings.Single(m => m.ParameterName == "Resistance").DataType);
        }

        // Opening a configuration drops the tables its databases no longer hold.
        [Fact]
        public async Task Opened_configuration_drops_tables_gone_from_the_database()
        {
            MakeResistors();
            var configuration = new ComponentSyncConfiguration();
            var componentTable = await AddDatabaseLibrary(configuration);
            var dataSource = componentTable.DataSource;
            Sql($"DROP TABLE {table}");

            await Mapper(configuration, Server()).InitializeForExistingMappingAndFixIssuesAsync();

            Assert.Null(dataSource.Tables[table]);
        }

        // A database library that names no connection string, or one already in the configuration,
        // is reported and adds nothing.
        [Fact]
        public async Task Database_library_without_a_new_connection_is_reported_and_not_added()
        {
            MakeResistors();
            var configuration = new ComponentSyncConfiguration();
            await AddDatabaseLibrary(configuration);
            string empty = Path.Combine(dir, "Empty.DbLib");
            File.WriteAllLines(empty, new[] { "[DatabaseLinks]" });
            var errors = new List<string>();

            var added = await FileBasedDataSourcesEditorHelper.AddDataSourcesAndTablesAsync(configuration,
                new[] { empty, Path.Combine(dir, "Parts.DbLib") }, (path, text, e) => errors.Add(Path.GetFileName(path)));

            Assert.Empty(added.Tables);
            Assert.Equal(new[] { "Empty.DbLib", "Parts.DbLib" }, errors);
            Assert.Equal(1, configuration.DataSources.Count);
        }

        // The category is the component type a type parameter names, before the designators' one, and
        // only a type the server has counts.
        [Fact]
        public void Category_is_a_server_type_named_by_a_type_parameter_before_the_designators()
        {
            ComponentData Row(string designator, string type)
            {
                var component = new ComponentData(null, default(TLibraryKind), null, null) { Designator = designator };
                if (type != null)
                    component.Parameters["Part Type"] = new Parameter { Name = "Part Type", Value = type };
                return component;
            }
            var server = Server("Capacitor", "Resistor");

            Assert.Equal("Capacitor", new CategoryRecognizerRegistry(server).Recognize(new[] { Row("R1", "Capacitor"), Row("R2", "Capacitor") }));
            Assert.Equal("Resistor", new CategoryRecognizerRegistry(server).Recognize(new[] { Row("R1", "Oscillator"), Row("R2", null) }));
            Assert.Null(new CategoryRecognizerRegistry(server).Recognize(new[] { Row("Q1", null) }));
        }
    }
}
