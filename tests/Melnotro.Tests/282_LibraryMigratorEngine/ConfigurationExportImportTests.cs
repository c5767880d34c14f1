/*
 * Round-trips one library's settings through the migrator's export, a JSON write and read of the
 * store data, and the import into fresh settings, then checks what survives. The export side wraps
 * ExportLibrarySettings' result in a ConfigurationStoreData with a version and one library entry.
 * ThroughJson turns that into JSON text and back, so the import reads what a saved file would
 * give. ImportLibrarySettings then applies it to new settings, given the source parameters the
 * library still has.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.ImportExport.Services;
using LibraryMigrator.Engine.ImportExport.StoreData;
using Xunit;

namespace Melnotro.Tests.LibraryMigratorEngine
{
    /// <summary>
    /// The migrator's exported configuration (what ExportConfiguration writes and ImportConfiguration
    /// reads back, a library's settings in the JSON of its store data) applied to a library's settings.
    /// </summary>
    public class ConfigurationExportImportTests
    {
        /// <summary>
        /// Both sides of the round trip call this, so exported and imported settings start from the
        /// same defaults. Any difference the asserts see therefore comes from the import.
        /// </summary>
        private static LibrarySettings Settings() =>
            new LibrarySettings(TLibraryKind.IntegratedLibrary, TLibraryType.ntInternal, HostObject<IVaultSettingsStorage>.Of(new Dictionary<string, System.Func<object[], object>>()),
                "Components", new LifeCycleDefinitionManager(), new RevisionNamingSchemeManager(), FeatureAllowance.Empty);

        private static ConfigurationStoreData ThroughJson(ConfigurationStoreData data)
        {
            var serializer = new DataContractJsonSerializer(typeof(ConfigurationStoreData));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, data);
                // Rewinds the stream after writing; without this, ReadObject would start at the
                // end and find no data.
                stream.Position = 0;
                return (ConfigurationStoreData)serializer.ReadObject(stream);
            }
        }

        // Settings read back keep what was exported; a mapping of a source parameter the library no
        // longer has is left out.
        [Fact]
        public void Exported_settings_imported_into_a_library_keep_its_choices_and_drop_mappings_of_parameters_it_lacks()
        {
            var exported = Settings();
            exported.IsSkipped = true;
            exported.ComponentUniqueField = new ValueSettingsString("Part Number");
            // Two mappings are exported: "Part Number" from source "PartNo", required, and
            // "Tolerance" from "Tol", not required. The import is offered only "PartNo" and
            // "Value", so the Tol mapping is dropped and exactly one mapping remains.
            exported.AddParameterMapping(DataSource.dsLibrary, true, "Part Number", "PartNo", Utils.GetDefaultParameterTypeInfo().Guid);
            exported.AddParameterMapping(DataSource.dsLibrary, false, "Tolerance", "Tol", Utils.GetDefaultParameterTypeInfo().Guid);
            // Moves one violation kind off its default level, so the assert can see that a changed
            // level survives the trip.
            exported.ViolationList.First(v => v.Kind == ViolationKind.ComponentDatasheetNotFound).Level = ViolationLevel.FatalError;
            var file = ThroughJson(new ConfigurationStoreData
            {
                Version = new VersionStoreData { Major = 1, Minor = 0 },
                LibraryList = new List<LibraryStoreData> { new LibraryStoreData { FilePath = "Resistors.IntLib", Settings = ExportService.ExportLibrarySettings(exported) } },
            });

            var imported = Settings();
            // The list of source parameters the library still has is what decides which mappings
            // are kept.
            new ImportService(null).ImportLibrarySettings(file.LibraryList.Single().Settings, imported, new List<string> { "PartNo", "Value" },
                new RevisionNamingSchemeManager(), new LifeCycleDefinitionManager());

            Assert.True(imported.IsSkipped);
            // Only the import sets ConfigurationUsed; the exported settings never set it.
            Assert.True(imported.ConfigurationUsed);
            Assert.Equal("Part Number", imported.ComponentUniqueField.Value);
            var mapping = Assert.Single(imported.ParameterMappingList);
            Assert.Equal(("Part Number", "PartNo", true, DataSource.dsLibrary), (mapping.ServerParameter, mapping.SourceParameter, mapping.IsRequired, mapping.Source));
            Assert.Equal(ViolationLevel.FatalError, imported.ViolationList.First(v => v.Kind == ViolationKind.ComponentDatasheetNotFound).Level);
        }
    }
}
