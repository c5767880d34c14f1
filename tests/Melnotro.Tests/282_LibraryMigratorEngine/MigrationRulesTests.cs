/*
 * Exercises the engine's per-component rules on components built from HostObject member tables.
 * Component answers a name and an indexed parameter list, and Load wraps it in ComponentData and
 * reads its parameters. The tests then feed the resulting parameter dictionaries to CommonHelper's
 * mapping lookups and resolve folder paths from LibrarySettings. They also hand out library
 * indexes from VaultSettingsStorage and run the duplicate search over ServerComponents built from
 * loaded data. Each test builds its own objects, so no state is shared between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.ComponentDuplicates;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Engine.Violations;
using RT_IntegratedLibrary;
using Xunit;

namespace Melnotro.Tests.LibraryMigratorEngine
{
    /// <summary>
    /// The rules a library's components are migrated by: which of their parameters are taken, how
    /// a server parameter is read through the library's mappings, the ids new libraries are given,
    /// and how a component duplicated by its unique parameter is reported.
    /// </summary>
    public class MigrationRulesTests
    {
        private static ILibraryComponentData Component(string name, params (string Name, string Value, bool Visible)[] parameters)
        {
            // ToList builds the parameter objects once, so every GetParameter call for an index
            // returns the same object, in the order the tuples were given.
            var parameterData = parameters.Select(p => HostObject<ILibraryParameterData>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["Name"] = a => p.Name,
                ["Value"] = a => p.Value,
                ["IsVisible"] = a => p.Visible,
            })).ToList();
            return HostObject<ILibraryComponentData>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["Name"] = a => name,
                ["ParamCount"] = a => parameterData.Count,
                ["GetParameter"] = a => parameterData[(int)a[0]],
            });
        }

        private static ComponentData Load(TLibraryKind kind, ILibraryComponentData component)
        {
            // The library kind decides which parameters LoadParameters keeps; the other two
            // arguments are null here.
            var data = new ComponentData(component, kind, null, null);
            data.LoadParameters();
            return data;
        }

        [Fact]
        public void A_schematic_librarys_component_keeps_its_parameters_an_integrated_librarys_only_name_and_description()
        {
            // The mix is chosen so each rule shows. Designator is dropped. "Value" and "value"
            // differ only by case and just the first is kept, and the schematic lookup by "VALUE"
            // still finds it, so keys are matched ignoring case.
            var component = Component("RES-10K", ("Designator", "R?", true), ("Value", "10k", true), ("value", "other", false), ("Description", "Resistor", false));

            var schematic = Load(TLibraryKind.SchematicLibrary, component);
            Assert.Equal(new[] { "Value", "Description" }, schematic.Parameters.Keys.ToArray());
            Assert.Equal("10k", schematic.Parameters["VALUE"].Value);

            // For an integrated library only Description survives, and a Name entry is added from
            // the component's own name, hidden.
            var integrated = Load(TLibraryKind.IntegratedLibrary, component);
            Assert.Equal(new[] { "Description", "Name" }, integrated.Parameters.Keys.ToArray());
            Assert.Equal("RES-10K", integrated.Parameters["Name"].Value);
            Assert.False(integrated.Parameters["Name"].IsVisible);
        }

        [Fact]
        public void A_server_parameter_is_read_from_the_first_mapped_source_parameter_the_component_has()
        {
            // Order matters: the "<Skip>" entry comes first but is passed over. Ohms is tried
            // before Value. The required flag sits only on the skip entry, so the chosen mapping
            // reports not required.
            var mappings = new List<ParameterMapping>
            {
                new ParameterMapping { ServerParameter = "Resistance", SourceParameter = "<Skip>", IsRequired = true },
                new ParameterMapping { ServerParameter = "Resistance", SourceParameter = "Ohms", Type = "Text" },
                new ParameterMapping { ServerParameter = "Resistance", SourceParameter = "Value", Type = "Text" },
                new ParameterMapping { ServerParameter = "Tolerance", SourceParameter = "Tol", Type = "Text" },
            };
            // Ohms is present with an empty value, and that is still enough for it to win over
            // Value.
            var parameters = Load(TLibraryKind.SchematicLibrary, Component("R1", ("Value", "10k", true), ("Ohms", "", false))).Parameters;

            Assert.True(CommonHelper.GetParameterInfoByName("Resistance", mappings, parameters, out var name, out var value, out _, out var visible, out var required));
            Assert.Equal(("Ohms", "", false, false), (name, value, visible, required));

            // Without Ohms, the lookup falls through to the next mapping for Resistance, "Value",
            // giving "10k".
            parameters.Remove("Ohms");
            Assert.Equal("10k", CommonHelper.GetParameterValueByName("Resistance", mappings, parameters));

            // A server parameter no component parameter fills is still mapped, with no value.
            Assert.True(CommonHelper.GetParameterInfoByName("Tolerance", mappings, parameters, out name, out value, out _, out _, out _));
            Assert.Equal(("Tol", string.Empty), (name, value));
            // Power has no mapping at all, so the lookup reports false rather than an empty value.
            Assert.False(CommonHelper.GetParameterInfoByName("Power", mappings, parameters, out _, out _, out _, out _, out _));
        }

        [Fact]
        public void A_component_folder_naming_the_library_and_the_component_type_is_resolved_for_both()
        {
            // The folder template has two placeholders. [LibraryName] comes from the library's
            // ReadableName "Passives", and [ComponentType] from the "Resistors" argument.
            var settings = new LibrarySettings(TLibraryKind.IntegratedLibrary, LibraryMigrator.Contracts.TLibraryType.ntInternal, null,
                @"Components\[LibraryName]\[ComponentType]", new LifeCycleDefinitionManager(), new RevisionNamingSchemeManager(), FeatureAllowance.Empty);
            var library = HostObject<ILibrary>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Settings"] = a => settings,
                ["get_Kind"] = a => TLibraryKind.IntegratedLibrary,
                ["get_ReadableName"] = a => "Passives",
            });
            var server = HostObject<IServerDataProvider>.Of(new Dictionary<string, Func<object[], object>> { ["GetFeatureAllowance"] = a => FeatureAllowance.Empty });

            Assert.Equal(@"Components\Passives\Resistors", CommonHelper.PrepareComponentPath(library, "Resistors", server));
        }

        [Fact]
        public void A_new_library_gets_the_index_after_the_highest_one_held_and_keeps_it()
        {
            // Indexes start at 1, and asking again for a known name returns its index. An empty
            // name gives -1.
            var storage = new VaultSettingsStorage();
            Assert.Equal(1, storage.GetLibraryIndex("Resistors.IntLib"));
            Assert.Equal(2, storage.GetLibraryIndex("Capacitors.IntLib"));
            Assert.Equal(1, storage.GetLibraryIndex("Resistors.IntLib"));
            Assert.Equal(-1, storage.GetLibraryIndex(string.Empty));

            // After Capacitors (2) is removed, the highest index held is 1, so Diodes gets 1 + 1 =
            // 2.
            storage.RemoveLibraryIndex("Capacitors.IntLib");
            Assert.Equal(2, storage.GetLibraryIndex("Diodes.IntLib"));
        }

        [Fact]
        public void A_component_sharing_its_unique_parameter_value_is_reported_with_the_components_it_duplicates()
        {
            // Each server component takes its name as ID and carries one "Part Number" parameter.
            ServerComponent Server(string name, string partNumber)
            {
                var component = new ServerComponent(null, Load(TLibraryKind.IntegratedLibrary, Component(name))) { ID = name };
                component.Parameters.Add(new ServerParameter { Name = "Part Number", Value = partNumber });
                return component;
            }
            var components = new List<ServerComponent> { Server("R1", "RC0603-10K") };
            // Range(2, 7) yields R2 to R8 with the part number in lower case, against R1's upper
            // case. All eight still count as duplicates, so values compare ignoring case. R9's
            // different value keeps it out.
            components.AddRange(Enumerable.Range(2, 7).Select(i => Server("R" + i, "rc0603-10k")));
            components.Add(Server("R9", "RC0603-4K7"));
            var search = new List<ComponentDuplicateSearchParams> { new ComponentDuplicateSearchParams(components, true, "Part Number", false) };

            var duplicates = new LocalComponentDuplicatesSearchService(null).Search(search, components);

            Assert.Equal(8, duplicates.Count);
            Assert.DoesNotContain(components.Last(), duplicates.Keys);
            var first = components.First();
            // The violation gets R1's duplicates by parameter and an empty second list. Its
            // description lists all seven others, while the tooltip stops after five and counts
            // the rest: 7 - 5 = 2 others.
            var violation = new ViolationComponentIsDuplicatedByParameter(duplicates[first].OfType<ComponentDuplicateInfoByParameter>(), Enumerable.Empty<ComponentDuplicateInfoByParameter>(), first, null);
            Assert.Equal(LibraryMigrator.Contracts.Violations.ViolationLevel.Warning, violation.Level);
            Assert.StartsWith("Component R1 is duplicated with components by parameter Part Number (RC0603-10K):", violation.Description);
            Assert.Contains("R2, R3, R4, R5, R6, R7, R8", violation.Description);
            Assert.Contains("R2, R3, R4, R5, R6 and 2 others", violation.ToolTip);
        }
    }
}
