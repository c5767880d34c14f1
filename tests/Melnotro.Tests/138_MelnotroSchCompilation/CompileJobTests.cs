/*
 * Builds schematic sheets in the standalone data model, hands them to a
 * DynamicCompilerChangesWatcher as if the editor were loading them, compiles them and reads back
 * the resulting nets, variants, system design model and constraints. Free documents go into the
 * container for an empty project path and are compiled by RequestCompilation. Project documents
 * need a .PrjPcb file that lists the sheet and an IoC registration of the watcher, and are
 * compiled by forcing CompileIfNeeded on the background compiler. The static constructor sets the
 * code page, the standalone context and the registrations the tests depend on. Sheet files are
 * never written to disk: the sheets exist only in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using Melnotro.Sch.Base.Utils;
using Melnotro.Tests.GalroZo;
using Melnotro.Sch.Compilation.Adapters.Constraints;
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SchCompilation
{
    /// <summary>
    /// The compiles through the dynamic compilator: a sheet (made in 141's data model) is handed
    /// over as the editor loads it, for a free document or a project's document, the free documents
    /// project or the project's background compiler compiles it, and the compiled document gives the
    /// host its nets; the compiled project's constraints manager edits the project's constraints data.
    /// </summary>
    public class CompileJobTests
    {
        /// <summary>
        /// Runs once, before the first test here; each test depends on the model context and the
        /// registrations it sets.
        /// </summary>
        static CompileJobTests()
        {
            // As 141's sheet file tests: the Windows code page, the standalone data model.
            typeof(DXP.Utils).GetField("encodingACP", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, new System.Lazy<System.Text.Encoding>(() => System.Text.Encoding.GetEncoding(1252)));
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
            // The schematic server's utilities the sheet's build asks for: the host's, answering plainly.
            var builder = IoCProvider.GetBuilder();
            // Another test class may have registered its own already (the last registration wins).
            if (IoCProvider.ResolveOptional<SCHInterfaces.ISchematicUtils>() == null)
            {
                builder.RegisterInstance(HostObject.Of<SCHInterfaces.ISchematicUtils>(new Dictionary<string, Func<object[], object>>())).As<SCHInterfaces.ISchematicUtils>();
            }
            // Registered on every run, whatever another class registered before.
            builder.RegisterInstance(new CompilationController()).As<Melnotro.Sch.Interfaces.Compilation.ICompilationController>();
            IoCProvider.SetOrUpdateContainer(builder);
        }

        /// <summary>
        /// The one data model instance that every helper here creates its objects from.
        /// </summary>
        private static readonly Melnotro.Sch.DataModel.SchDataModel Model = Melnotro.Sch.DataModel.SchDataModel.Instance;

        /// <summary>
        /// A horizontal wire at height y, with one vertex at x1 and one at x2.
        /// </summary>
        private static ISchDataWire Wire(int x1, int x2, int y)
        {
            var wire = (ISchDataWire)Model.CreateDataModelObject(null, TObjectId.eWire);
            wire.GetVertices().Add(new TLocation { X = x1, Y = y });
            wire.GetVertices().Add(new TLocation { X = x2, Y = y });
            return wire;
        }

        private static ISchDataNetLabel Label(string text, int x, int y)
        {
            var label = (ISchDataNetLabel)Model.CreateDataModelObject(null, TObjectId.eNetLabel);
            label.SetText(text);
            label.SetLocation(new TLocation { X = x, Y = y });
            return label;
        }

        /// <summary>
        /// A resistor at (<paramref name="x"/>, 0) with pins 1 (left) and 2 (right), each wired from its end to
        /// the x its wire end gives (none: the pin is left unwired), as a sheet file holds it.
        /// </summary>
        internal static void Resistor(ISchDataSheet sheet, string designator, int x, params int?[] wireEnds)
        {
            var component = (ISchDataComponent)Model.CreateDataModelObject(null, TObjectId.eSchComponent);
            component.SetDefault(TUnitSystem.eImperial);
            component.SetLocation(new TLocation { X = x, Y = 0 });
            component.GetDesignator().SetText(designator);
            sheet.AddEx(component);
            // Pin 1 (i = 0) sits at x and is rotated 180, so it points left; pin 2 sits 400000 to
            // the right and points right. Both pins are 200000 long and belong to part 1.
            for (var i = 0; i < 2; i++)
            {
                var pin = (ISchDataPin)Model.CreateDataModelObject(null, TObjectId.ePin);
                pin.SetDefault(TUnitSystem.eImperial);
                pin.SetDesignator((i + 1).ToString());
                pin.SetOrientation(i == 0 ? TRotationBy90.eRotate180 : TRotationBy90.eRotate0);
                pin.SetPinLength(200000);
                pin.SetOwnerPartId(1);
                pin.SetLocation(new TLocation { X = x + i * 400000, Y = 0 });
                component.AddEx(pin);
                // A null end leaves that pin unwired; wireEnds must hold at least two entries.
                if (wireEnds[i] is int end)
                {
                    var wire = (ISchDataWire)Model.CreateDataModelObject(null, TObjectId.eWire);
                    // The wire starts at the pin's end location, so the compiler finds the pin
                    // connected to it.
                    wire.GetVertices().Add(pin.GetEndLocation());
                    wire.GetVertices().Add(new TLocation { X = end, Y = 0 });
                    sheet.AddEx(wire);
                }
            }
        }

        [Fact]
        public void A_component_s_pins_compile_into_the_nets_of_the_wires_at_their_ends()
        {
            var sheet = (ISchDataSheet)Model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            // Pin 1 is wired out to -1000000 and pin 2 to 1400000; the labels at -800000 and
            // 1200000 lie on these two wires.
            Resistor(sheet, "R1", 0, -1000000, 1400000);
            sheet.AddEx(Label("VCC", -800000, 0));
            sheet.AddEx(Label("GND", 1200000, 0));
            // Only a name for the document: nothing is written at this path.
            var path = Path.Combine(Path.GetTempPath(), "Divider.SchDoc");

            var compilator = new DynamicCompilerChangesWatcher();
            // The empty project path gives the free documents container, the one the "Free
            // Documents" load below is meant for.
            var container = compilator.GetOrAddProjectContainer(string.Empty);
            compilator.DocumentLoading(sheet, "Free Documents", path, false, SchematicDataState.eLoaded);
            container.Compiler.RequestCompilation("test");

            var document = container.GetDocumentByPath(path);
            // Maps each net name to its pins' full names, such as R1-1 (designator, then pin).
            // ToDictionary would throw if two nets shared a name.
            var nets = Enumerable.Range(0, document.DM_NetCount()).Select(i => document.DM_Nets(i))
                .ToDictionary(net => net.DM_NetName(), net => Enumerable.Range(0, net.DM_PinCount()).Select(j => net.DM_Pins(j).DM_FullPinName()).ToArray());
            Assert.Equal(new[] { "R1-1" }, nets["VCC"]);
            Assert.Equal(new[] { "R1-2" }, nets["GND"]);
        }

        [Fact]
        public void A_compiled_pin_s_full_net_name_is_its_net_s_full_name()
        {
            var sheet = (ISchDataSheet)Model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            // Pin 2 is left unwired, so VCC is the only labelled net.
            Resistor(sheet, "R1", 0, -1000000, null);
            sheet.AddEx(Label("VCC", -800000, 0));
            var path = Path.Combine(Path.GetTempPath(), "PinNet.SchDoc");

            var compilator = new DynamicCompilerChangesWatcher();
            var container = compilator.GetOrAddProjectContainer(string.Empty);
            compilator.DocumentLoading(sheet, "Free Documents", path, false, SchematicDataState.eLoaded);
            container.Compiler.RequestCompilation("test");

            var document = container.GetDocumentByPath(path);
            var net = Enumerable.Range(0, document.DM_NetCount()).Select(i => document.DM_Nets(i)).Single(n => n.DM_NetName() == "VCC");
            // The helper adapter must give the pin the same full net name that the net reports for
            // itself.
            Assert.Equal(net.DM_FullNetName(), new Melnotro.Sch.Compilation.Adapters.DMObjectHelperAdapter().NetItem_FullNetName(net.DM_Pins(0)));
        }

        [Fact]
        public void Wires_labelled_alike_compile_into_one_net_of_the_label()
        {
            var sheet = (ISchDataSheet)Model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            // Three wires 3000000 apart, none touching another: the two CLK-labelled wires are
            // joined only by their shared label.
            sheet.AddEx(Wire(0, 1000000, 0));
            sheet.AddEx(Label("CLK", 500000, 0));
            sheet.AddEx(Wire(0, 1000000, 3000000));
            sheet.AddEx(Label("CLK", 500000, 3000000));
            sheet.AddEx(Wire(0, 1000000, 6000000));
            // This label sits on the third wire's end vertex at x = 1000000 and still names that
            // wire's net.
            sheet.AddEx(Label("DATA", 1000000, 6000000));
            var path = Path.Combine(Path.GetTempPath(), "Clock.SchDoc");

            var compilator = new DynamicCompilerChangesWatcher();
            var container = compilator.GetOrAddProjectContainer(string.Empty);
            compilator.DocumentLoading(sheet, "Free Documents", path, false, SchematicDataState.eLoaded);
            container.Compiler.RequestCompilation("test");

            var document = container.GetDocumentByPath(path);
            Assert.NotNull(document);
            var names = Enumerable.Range(0, document.DM_NetCount()).Select(i => document.DM_Nets(i).DM_NetName());
            // Sorting with ordinal comparison makes the check independent of the order the nets
            // come in; there are exactly two nets, so both CLK wires became one.
            Assert.Equal(new[] { "CLK", "DATA" }, names.OrderBy(name => name, StringComparer.Ordinal));
        }
    
        [Fact]
        public void A_project_compiles_in_the_background_into_its_flattened_documents_nets()
        {
            // A fresh folder for each test keeps the project files apart; only the project file is
            // written, and it lists Sheet1.SchDoc as its one document.
            var folder = Path.Combine(Path.GetTempPath(), "sch138-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var projectPath = Path.Combine(folder, "Board.PrjPcb");
            var sheetPath = Path.Combine(folder, "Sheet1.SchDoc");
            File.WriteAllLines(projectPath, new[] { "[Design]", "[Document1]", "DocumentPath=Sheet1.SchDoc" });
            var sheet = (ISchDataSheet)Model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            sheet.AddEx(Wire(0, 1000000, 0));
            sheet.AddEx(Label("RESET", 500000, 0));

            // The one dynamic compilator, as AppContext registers it.
            var compilator = new DynamicCompilerChangesWatcher();
            var builder = IoCProvider.GetBuilder();
            // Registered before the project container is made and compiled, as for the rest of the
            // project tests.
            builder.RegisterInstance(compilator).As<Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt>();
            IoCProvider.SetOrUpdateContainer(builder);
            // The cast to ProjectContainer gives the test access to GetDocumentFlattened and the
            // background compiler.
            var container = (ProjectContainer)compilator.GetOrAddProjectContainer(projectPath);
            compilator.DocumentLoading(sheet, projectPath, sheetPath, false, SchematicDataState.eLoaded);
            ((BackgroundCompiler)container.Compiler).CompileIfNeeded(false, true);

            // The flattened document holds the project's nets across its documents; here that is
            // one labelled wire, RESET.
            var flattened = container.GetDocumentFlattened();
            var names = Enumerable.Range(0, flattened.DM_NetCount()).Select(i => flattened.DM_Nets(i).DM_NetName());
            Assert.Equal(new[] { "RESET" }, names);
        }
    
        [Fact]
        public void A_tagged_component_s_generated_device_model_is_kept_in_the_system_design_model()
        {
            var folder = Path.Combine(Path.GetTempPath(), "sch138-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var projectPath = Path.Combine(folder, "Board.PrjPcb");
            File.WriteAllLines(projectPath, new[] { "[Design]", "[Document1]", "DocumentPath=Sheet1.SchDoc" });
            var sheet = (ISchDataSheet)Model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            var component = (ISchDataComponent)Model.CreateDataModelObject(null, TObjectId.eSchComponent);
            component.SetDefault(TUnitSystem.eImperial);
            component.GetDesignator().SetText("U1");
            sheet.AddEx(component);
            // The SDM_Ref_Designator parameter on U1 tags it for the system design model with the
            // designator MCU.
            var tag = (ISchDataParameter)Model.CreateDataModelObject(null, TObjectId.eParameter);
            tag.SetName("SDM_Ref_Designator");
            tag.SetText("MCU");
            component.AddEx(tag);

            var compilator = new DynamicCompilerChangesWatcher();
            var builder = IoCProvider.GetBuilder();
            builder.RegisterInstance(compilator).As<Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt>();
            // As AppContext registers it in the standalone process: the component parameters' model types.
            builder.RegisterInstance(new Melnotro.Sch.Compilation.EmptyImplementations.EmptyModelTypesProvider()).As<Melnotro.Sch.Core.InterfaceProviders.IModelTypesProvider>();
            IoCProvider.SetOrUpdateContainer(builder);
            var container = (ProjectContainer)compilator.GetOrAddProjectContainer(projectPath);
            compilator.DocumentLoading(sheet, projectPath, Path.Combine(folder, "Sheet1.SchDoc"), false, SchematicDataState.eLoaded);
            ((BackgroundCompiler)container.Compiler).CompileIfNeeded(false, true);

            // Generated from the compiled project: one hardware model with one component, whose
            // device model id must match an entry in DeviceModels.
            var content = Melnotro.Sch.Compilation.Model.SystemDataModel.SdmGeneratorFromPcbProject.Generate(container.ProjectAdapter);
            var hardwareComponent = Assert.Single(Assert.Single(content.HardwareModels).HardwareComponents);
            Assert.Equal("MCU", hardwareComponent.SdmReferenceDesignator);
            Assert.NotNull(hardwareComponent.DeviceModelId);
            Assert.Contains(content.DeviceModels, deviceModel => deviceModel.Id == hardwareComponent.DeviceModelId);
        }

        [Fact]
        public void A_project_s_first_compile_takes_the_variants_its_file_holds_and_the_current_one()
        {
            var folder = Path.Combine(Path.GetTempPath(), "sch138-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var projectPath = Path.Combine(folder, "Board.PrjPcb");
            // Two variants, V1 (Assembled) and V2 (Bare), one configuration, and CurrentVariant
            // naming Bare by its description.
            File.WriteAllLines(projectPath, new[] { "[Design]", "CurrentVariant=Bare", "[Document1]", "DocumentPath=Sheet1.SchDoc",
                "[ProjectVariant1]", "UniqueID=V1", "Description=Assembled", "[ProjectVariant2]", "UniqueID=V2", "Description=Bare", "[Configuration1]", "Name=Default" });
            var sheet = (ISchDataSheet)Model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            sheet.AddEx(Wire(0, 1000000, 0));

            var compilator = new DynamicCompilerChangesWatcher();
            var builder = IoCProvider.GetBuilder();
            builder.RegisterInstance(compilator).As<Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt>();
            IoCProvider.SetOrUpdateContainer(builder);
            var container = (ProjectContainer)compilator.GetOrAddProjectContainer(projectPath);
            compilator.DocumentLoading(sheet, projectPath, Path.Combine(folder, "Sheet1.SchDoc"), false, SchematicDataState.eLoaded);
            ((BackgroundCompiler)container.Compiler).CompileIfNeeded(false, true);

            // Variants keep the order in which the file lists them.
            Assert.Equal(new[] { "Assembled", "Bare" }, container.Variants.Select(variant => variant.Description));
            // The current variant is found by its description, Bare, and is reported by its unique
            // id, V2.
            Assert.Equal("V2", container.CurrentProjectVariantId.UniqueId);
        }

        /// <summary>
        /// A project of labelled wires (one, labelled VCC, when no label is given) compiled in the background,
        /// as the constraints manager finds it: its flattened document.
        /// </summary>
        private static Melnotro.Sch.Compilation.Adapters.DocumentFlattenedAdapter CompiledProject(params string[] labels)
        {
            var folder = Path.Combine(Path.GetTempPath(), "sch138-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var projectPath = Path.Combine(folder, "Board.PrjPcb");
            File.WriteAllLines(projectPath, new[] { "[Design]", "[Document1]", "DocumentPath=Sheet1.SchDoc" });
            var sheet = (ISchDataSheet)Model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            // With no labels given, one wire labelled VCC; otherwise each label gets its own wire,
            // 3000000 below the one before.
            labels = labels.Length == 0 ? new[] { "VCC" } : labels;
            for (var i = 0; i < labels.Length; i++)
            {
                sheet.AddEx(Wire(0, 1000000, i * 3000000));
                sheet.AddEx(Label(labels[i], 500000, i * 3000000));
            }

            var compilator = new DynamicCompilerChangesWatcher();
            var builder = IoCProvider.GetBuilder();
            builder.RegisterInstance(compilator).As<Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt>();
            IoCProvider.SetOrUpdateContainer(builder);
            var container = (ProjectContainer)compilator.GetOrAddProjectContainer(projectPath);
            compilator.DocumentLoading(sheet, projectPath, Path.Combine(folder, "Sheet1.SchDoc"), false, SchematicDataState.eLoaded);
            ((BackgroundCompiler)container.Compiler).CompileIfNeeded(false, true);
            // The constraints manager adapters are built on this flattened document.
            return (Melnotro.Sch.Compilation.Adapters.DocumentFlattenedAdapter)container.GetDocumentFlattened();
        }

        [Fact]
        public void A_member_removed_from_a_net_group_is_gone_from_the_projects_constraints()
        {
            // The project has only VCC; GND is added to the group even though it is not one of the
            // project's nets, and it stays a member.
            var flattened = CompiledProject();
            var manager = new ConstraintsManagerAdapter(flattened);
            // Edits are made inside a transaction; finishing the transaction writes them to the
            // project's constraints data.
            manager.StartTransaction(false);
            var group = (ConstraintNetGroupAdapter)manager.AddNetGroup("POWER");
            group.AddGroupMember("VCC");
            group.AddGroupMember("GND");

            // Removing a member that is present returns true.
            Assert.True(group.RemoveGroupMember("VCC"));
            manager.FinishTransaction();

            // The manager made again reads the group from the project's constraints data.
            var reread = new ConstraintsManagerAdapter(flattened).GetNetGroup(0);
            Assert.Equal(new[] { "GND" }, Enumerable.Range(0, reread.GetGroupMembersCount()).Select(i => reread.GetGroupMember(i).GetUniqueId()));
        }

        [Fact]
        public void A_creepage_rule_applied_again_unchanged_is_left_as_it_is()
        {
            var manager = new ConstraintsManagerAdapter(CompiledProject());
            // A new id, so the first call adds the rule rather than updating one.
            var id = Guid.NewGuid().ToString();
            manager.StartTransaction(false);
            // Adding the rule returns a constraint object.
            Assert.NotNull(manager.AddOrUpdateCreepageConstraint(id, (int)RT_PCB.TRuleKind.eRule_Creepage, "Creepage", string.Empty, "InNet('VCC')", "InNet('GND')", string.Empty, "Distance=10mil", false));
            // From here on no transaction is open.
            manager.FinishTransaction();

            // Outside a transaction an edit throws; the same rule again is no edit.
            Assert.Null(manager.AddOrUpdateCreepageConstraint(id, (int)RT_PCB.TRuleKind.eRule_Creepage, "Creepage", string.Empty, "InNet('VCC')", "InNet('GND')", string.Empty, "Distance=10mil", false));
        }

        [Fact]
        public void A_differential_pair_in_the_projects_constraints_takes_a_new_positive_net_there()
        {
            // Three nets, each on its own labelled wire.
            var flattened = CompiledProject("DP_P", "DP_N", "DP2_P");
            var manager = new ConstraintsManagerAdapter(flattened);
            // Each net is looked up by name through the manager.
            Assert.True(manager.TryGetConstraintNetAdapter("DP_P", out var positive));
            Assert.True(manager.TryGetConstraintNetAdapter("DP_N", out var negative));
            Assert.True(manager.TryGetConstraintNetAdapter("DP2_P", out var newPositive));
            manager.StartTransaction(false);
            // The pair starts with DP_P as its positive net and DP_N as its negative net; only the
            // positive net is then replaced with DP2_P.
            var pair = manager.AddDifferentialPair("DP", positive, negative);
            pair.SetPositiveConstraintNet(newPositive);
            manager.FinishTransaction();

            // The manager made again reads the pair from the project's constraints data.
            var reread = new ConstraintsManagerAdapter(flattened).GetConstraintDifferentialPair(0);
            // Reading the project's constraints data again shows the new positive net and the
            // negative net unchanged.
            Assert.Equal("DP2_P", reread.GetPositiveConstraintNet().GetName());
            Assert.Equal("DP_N", reread.GetNegativeConstraintNet().GetName());
        }
}
}
