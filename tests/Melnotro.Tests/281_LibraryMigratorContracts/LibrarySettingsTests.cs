/*
 * Checks LibrarySettings built for different library kinds and types: the entity types it lists,
 * the datasheet name template it starts with, and which mapped server parameters it offers as
 * unique fields. Every test builds its settings through one helper that varies only the kind and
 * the type.
 */
using System.Collections.Generic;
using LibraryMigrator.Contracts;
using Xunit;

namespace Melnotro.Tests.LibraryMigratorContracts
{
    /// <summary>
    /// What a library's migration settings offer by its kind and type: the entity kinds it
    /// migrates, its datasheet naming and its unique fields.
    /// </summary>
    public class LibrarySettingsTests
    {
        /// <summary>
        /// All other arguments are fixed: null as the third argument, a fixed components path, new
        /// lifecycle and revision naming managers, and every feature allowed.
        /// </summary>
        private static LibrarySettings Settings(TLibraryKind kind, TLibraryType type) =>
            new LibrarySettings(kind, type, null, @"Components\Library", new LifeCycleDefinitionManager(), new RevisionNamingSchemeManager(),
                new FeatureAllowance(true, true, true, true));

        [Fact]
        public void An_external_library_that_is_not_integrated_gets_no_components_or_datasheet_names()
        {
            // An external component library that is not integrated lists no component entity type
            // and has an empty template.
            var external = Settings(TLibraryKind.eComponent, TLibraryType.ntExternal);
            Assert.DoesNotContain(external.EntityTypeSettingList, s => s.EntityType == EntityType.etComponent);
            Assert.Equal(string.Empty, external.DatasheetNameTemplate);

            // An integrated library gets the component type and the templated name, even when it
            // is external.
            var integrated = Settings(TLibraryKind.IntegratedLibrary, TLibraryType.ntExternal);
            Assert.Contains(integrated.EntityTypeSettingList, s => s.EntityType == EntityType.etComponent);
            Assert.Equal("$CONTENT_TYPE_CODE-$LIBRARY_INDEX-{000000}", integrated.DatasheetNameTemplate);
        }

        [Fact]
        public void Only_an_integrated_library_offers_its_imported_server_parameters_as_unique_fields()
        {
            var mappings = new List<ParameterMapping>
            {
                new ParameterMapping { ServerParameter = "Value", SourceParameter = "Value" },
                new ParameterMapping { ServerParameter = "ID", SourceParameter = "ID" },
                new ParameterMapping { ServerParameter = "Comment", SourceParameter = "<Skip>" },
                new ParameterMapping { ServerParameter = "Case", SourceParameter = "Package" },
            };
            var integrated = Settings(TLibraryKind.IntegratedLibrary, TLibraryType.ntInternal);
            integrated.ParameterMappingList = mappings;
            // Of the four mappings, ID and Comment (whose source is <Skip>) are left out. The
            // result is Case then Value, which is not the order of the list.
            Assert.Equal(new[] { "Case", "Value" }, integrated.GetAvailableUniqueFieldList());

            var schematic = Settings(TLibraryKind.SchematicLibrary, TLibraryType.ntInternal);
            schematic.ParameterMappingList = mappings;
            // A schematic library gets an empty list from the same mappings.
            Assert.Empty(schematic.GetAvailableUniqueFieldList());
        }
    }
}
