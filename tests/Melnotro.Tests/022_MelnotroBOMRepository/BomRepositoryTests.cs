/*
 * Builds a compiled board-level project out of host objects and reads it through BomRepository.
 * The project's flattened document holds R1 and C1, both owned by a sheet with one parameter, and
 * its single variant "Lite" varies both. The constructor wires the static client to supply a
 * logger and to give a document's kind from its extension. The tests cover components with their
 * indexes, their alternatives in each variant, and a re-read when options add document and PCB
 * parameters. They also cover library identifiers for each identifier kind and folder paths built
 * by following parent GUIDs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DXP;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using RT_Workspace;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.BOMRepository
{
    /// <summary>
    /// The BOM's repository over a compiled project the test makes of host objects: its components,
    /// their parameters and their alternatives in the project's variants.
    /// </summary>
    public class BomRepositoryTests : IDisposable
    {
        /// <summary>
        /// Every call the repository makes into the host goes through GlobalVars.Client. A path
        /// ending in ".DbLib" is reported as DATABASELIB and any other as INTLIB. Dispose clears
        /// the client again.
        /// </summary>
        public BomRepositoryTests()
        {
            var logger = HostObject.Of<ILogger>(new Dictionary<string, Func<object[], object>>());
            var logManager = HostObject.Of<ILogManager>(new Dictionary<string, Func<object[], object>> { ["CreateLogger"] = a => logger });
            var clientApi = HostObject.Of<IClientAPI_Interface>(new Dictionary<string, Func<object[], object>> { ["GetLogManager"] = a => logManager });
            GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientAPI"] = a => clientApi,
                ["GetDocumentKindFromDocumentPath"] = a => ((string)a[0]).EndsWith(".DbLib") ? "DATABASELIB" : "INTLIB",
            });
        }

        public void Dispose() => GlobalVars.Client = null;

        private static IParameter Parameter(string name, string value) =>
            HostObject.Of<IParameter>(new Dictionary<string, Func<object[], object>> { ["DM_Name"] = a => name, ["DM_Value"] = a => value });

        /// <summary>
        /// Both components share this owner sheet, whose single parameter Title=Board is what the
        /// test with document parameters expects to see.
        /// </summary>
        private static readonly IDocument Sheet = HostObject.Of<IDocument>(new Dictionary<string, Func<object[], object>>
        {
            ["DM_ParameterCount"] = a => 1,
            ["DM_Parameters"] = a => Parameter("Title", "Board"),
        });

        /// <summary>
        /// The unique ID is "\ID" followed by the designator, which is the key the variant's lookup
        /// table uses. The logical and physical designators are the same, and the parameter getter
        /// treats its first argument as an index into the parameters.
        /// </summary>
        private static IComponent Component(string designator, double rotation, params IParameter[] parameters) =>
            HostObject.Of<IComponent>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_OwnerDocument"] = a => Sheet,
                ["DM_UniqueId"] = a => "\\ID" + designator,
                ["DM_LogicalDesignator"] = a => designator,
                ["DM_PhysicalDesignator"] = a => designator,
                ["DM_Rotation"] = a => rotation,
                ["DM_ParameterCount"] = a => parameters.Length,
                ["DM_Parameters"] = a => parameters[(int)a[0]],
            });

        /// <summary>
        /// Without a parameter, the variation has a count of 0; with one, it holds a single
        /// parameter variation giving the parameter's name and its varied value.
        /// </summary>
        private static IComponentVariation Variation(TVariationKind kind, string parameter = null, string value = null) =>
            HostObject.Of<IComponentVariation>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_VariationKind"] = a => kind,
                ["DM_VariationCount"] = a => parameter == null ? 0 : 1,
                ["DM_Variations"] = a => HostObject.Of<IParameterVariation>(new Dictionary<string, Func<object[], object>>
                {
                    ["DM_ParameterName"] = b => parameter,
                    ["DM_VariedValue"] = b => value,
                }),
            });

        /// <summary>
        /// A compiled project whose flattened document holds R1 and C1 (of a sheet titled Board); its variant "Lite" leaves R1
        /// out and fits C1 with another value.
        /// </summary>
        private static BomRepository Repository()
        {
            // Components are built anew on every DM_Components call. Index 0 gives R1 at rotation
            // 0 and any other index gives C1 at -90, which carries Value and Voltage.
            var document = HostObject.Of<IDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ObjectRevisionId"] = a => "1",
                ["DM_ComponentCount"] = a => 2,
                ["DM_Components"] = a => (int)a[0] == 0
                    ? Component("R1", 0, Parameter("Value", "10k"))
                    : Component("C1", -90, Parameter("Value", "10uF"), Parameter("Voltage", "16V")),
            });
            // In the Lite variant, R1 is not fitted and C1 is an alternate whose Value becomes
            // 22uF.
            var variations = new Dictionary<string, IComponentVariation>
            {
                ["\\IDR1"] = Variation(TVariationKind.eVariation_NotFitted),
                ["\\IDC1"] = Variation(TVariationKind.eVariation_Alternate, "Value", "22uF"),
            };
            var variant = HostObject.Of<IProjectVariant>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_Description"] = a => "Lite",
                ["DM_FindComponentVariationByUniqueId"] = a => variations.TryGetValue((string)a[0], out var v) ? v : null,
            });
            var project = HostObject.Of<IProject>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ObjectKind"] = a => TWorkspaceObjectId.eIdProjectBoardLevel,
                ["DM_ProjectFullPath"] = a => Path.Combine(Path.GetTempPath(), "Board.PrjPcb"),
                ["DM_ProjectFileName"] = a => "Board.PrjPcb",
                ["DM_ManagedProjectGUID"] = a => "A1B2",
                ["DM_DocumentFlattened"] = a => document,
                ["DM_ProjectVariantCount"] = a => 1,
                ["DM_ProjectVariants"] = a => variant,
            });
            return new BomRepository(project);
        }

        [Fact]
        public void ProjectComponentsCarryTheirAlternativeInEachVariant()
        {
            var repository = Repository();

            var components = repository.Components.ToList();
            Assert.Equal(new[] { "R1", "C1" }, components.Select(c => c.PhysicalDesignator));
            // Indexes start at 1 and follow document order.
            Assert.Equal(new[] { 1, 2 }, components.Select(c => c.Index));
            Assert.Equal(new[] { "Lite" }, repository.Variants);

            var r1 = components[0];
            // R1 is fitted in the base design and only left out in Lite.
            Assert.True(r1.IsFitted);
            Assert.False(r1.Variations["Lite"].IsFitted);

            var c1 = components[1];
            var lite = c1.Variations["Lite"];
            Assert.True(lite.IsFitted);
            // The variant's C1 keeps the same index, 2, as the base C1.
            Assert.Equal(2, lite.Index);
            Assert.Equal("10uF", c1.Parameters.GetParameterValue("Value"));
            Assert.Equal("22uF", lite.Parameters.GetParameterValue("Value"));
            // The variant changes only Value, so Voltage still comes from the base component.
            Assert.Equal("16V", lite.Parameters.GetParameterValue("Voltage"));
            // With the default options, every parameter comes from the schematic and none from the
            // PCB.
            Assert.All(c1.Parameters, p => Assert.Equal(BomParameterSource.SCH, p.Source));
            Assert.False(c1.HasPcbParameters);
        }

        [Fact]
        public void OptionsReadTheComponentsAgain_WithDocumentAndPcbValues()
        {
            var repository = Repository();
            // This component is read before the options change, so it can be compared with the one
            // read afterwards.
            var before = repository.Components.First();

            // Changing the options makes the repository read its components again, so the first
            // component afterwards is a different object.
            repository.Options.IncludeDocumentParameters = true;
            repository.Options.IncludePcbParameters = true;

            var c1 = repository.Components.Last();
            Assert.NotSame(before, repository.Components.First());
            // Title comes first, from the owner sheet, and is marked as a Document parameter.
            // ComponentParameters keeps only the component's own Value and Voltage.
            Assert.Equal(new[] { "Title", "Value", "Voltage" }, c1.Parameters.Select(p => p.Name));
            Assert.Equal(BomParameterSource.Document, c1.Parameters.First().Source);
            Assert.Equal(new[] { "Value", "Voltage" }, c1.ComponentParameters.Select(p => p.Name));
            // A PCB-less project reads the PCB values off the component itself; angles fall in [0, 360).
            Assert.True(c1.HasPcbParameters);
            // The rotation of -90 is brought into [0, 360): -90 + 360 = 270.
            Assert.Equal(270, c1.Rotation);
        }

        [Fact]
        public void LibraryIdentifiersAndFolderPathsFollowTheirKinds()
        {
            // The table is named only for a database library.
            Assert.Equal("Parts", EdpUtils.CalculateLibraryIdentifier(RT_Library.TLibIdentifierKind.eLibIdentifierKind_NameNoType, "/lib/Parts.IntLib", "R"));
            // NameWithType keeps the extension, and for a database library it adds "/" and the
            // table name.
            Assert.Equal("Parts.DbLib/R", EdpUtils.CalculateLibraryIdentifier(RT_Library.TLibIdentifierKind.eLibIdentifierKind_NameWithType, "/lib/Parts.DbLib", "R"));
            // FullPath returns the path unchanged, and the table argument can be left out when it
            // isn't needed.
            Assert.Equal("/lib/Parts.IntLib", EdpUtils.CalculateLibraryIdentifier(RT_Library.TLibIdentifierKind.eLibIdentifierKind_FullPath, "/lib/Parts.IntLib", "R"));
            Assert.Equal("", EdpUtils.CalculateLibraryIdentifier(RT_Library.TLibIdentifierKind.eLibIdentifierKind_HasNoLibIdentifier, "/lib/Parts.IntLib"));

            // Each folder answers only its GUID, its readable name and its parent's GUID.
            IULB_Folder Folder(string guid, string name, string parent) =>
                HostObject.Of<IULB_Folder>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetGUID"] = a => guid, ["GetHRID"] = a => name, ["GetParentFolderGUID"] = a => parent,
                });
            var root = Folder("1", "Root", "");
            var lib = Folder("2", "Lib", "1");
            var parts = Folder("3", "Parts", "2");
            var orphan = Folder("4", "Caps", "9");
            var folders = new List<IULB_Folder> { root, lib, parts, orphan };
            // The path follows parent GUIDs from Parts through Lib to Root, whose parent is empty,
            // and is joined starting from the root.
            Assert.Equal(Path.Combine("Root", "Lib", "Parts"), folders.GetFullPath(parts));
            // Caps names parent "9", which is not in the list, so the walk stops and "..." stands
            // in front of the names it found.
            Assert.Equal(Path.Combine("...", "Caps"), folders.GetFullPath(orphan));
            // A null folder gives only "...".
            Assert.Equal("...", folders.GetFullPath(null));
        }
    }
}
