using System;
using System.IO;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Adapters;
using Melnotro.Infrastructure.Composition;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.DataModel.Documents;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Module.PcbIntegration;
using Melnotro.LayerStackManager.Module.PcbIntegration.Providers;
using Melnotro.LayerStackManager.Module.Sdk;
using Melnotro.LayerStackManager.Module.Serialization;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI;
using Melnotro.Tests.LayerStackManagerImplementation;
using Melnotro.Tests.HostTests;
using PCB;
using Xunit;

namespace Melnotro.Tests.LayerStackManagerModule
{
    /// <summary>
    /// The layer stack module (101) as the host loads it, through part 240's loader, and the rule by
    /// which its export maps the stack's layers onto the board's.
    /// </summary>
    public class LayerStackManagerModuleTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lsm-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // The loader, with the option that picks the newer module, finds it in LayerStackManager2\ beside
        // itself, where the build puts it with the assemblies it needs; the module registers the board's stackup files with the workspace, and opening a
        // board's layer stack stops at its document, whose editor and 3D window are WPF's (not in Mono).
        [Fact]
        public void Loader_starts_the_module_up_to_its_wpf_document()
        {
            string plugin = HostRun.PartOutput("240_CSharpPlugin", "LayerStackManager.dll");

            var (code, output) = HostRun.Run("--option", "PCB.RigidFlex.SubstackPlanning=true", plugin, "LayerStackManager:OpenPcbLayerStack");

            Assert.True(code == 3, output);
            Assert.Contains("Host: workspace keeps .pcbstackup files with PCB documents", output);
            Assert.Contains("as module LayerStackManager", output);
            Assert.Contains("LayerStackManager:OpenPcbLayerStack: failed", output);
            Assert.Contains("PresentationFramework", output);
        }

        // A stack with fewer copper layers than the board keeps the board layer of the same id, then
        // the one holding objects; the other board layer is dropped.
        [Fact]
        public void Stack_layers_keep_board_layers_of_their_id_then_those_holding_objects()
        {
            Guid top = Guid.NewGuid(), inner = Guid.NewGuid(), bottom = Guid.NewGuid(), added = Guid.NewGuid();
            var board = new[]
            {
                new MapInfo { LayerId = top, V7Layer = V7_Layer.TopLayer() },
                new MapInfo { LayerId = inner, V7Layer = V7_Layer.SignalLayer(2), HasPrimitives = true },
                new MapInfo { LayerId = bottom, V7Layer = V7_Layer.BottomLayer() },
            };
            var stack = new[]
            {
                new MapInfo { LayerId = top, LayerTypeId = StandardLayerSchemaTypes.SignalLayerTypeId },
                new MapInfo { LayerId = added, LayerTypeId = StandardLayerSchemaTypes.SignalLayerTypeId },
            };

            var mapper = new LayerMapper();
            mapper.Map(board, stack, StackupType.Multilayer);

            Assert.Equal(new[] { top, inner }, mapper.MapResult.Select(m => m.PcbId));
            Assert.Equal(new[] { V7_Layer.TopLayer().ID, V7_Layer.SignalLayer(2).ID }, mapper.MapResult.Select(m => m.NewPcbLayerId.ID));
        }

        // A stack built layer by layer is saved in the module's own format (".stackup", KVL 8.0, the
        // engine the module's container registers), reopened from it and exported to CSV.
        [Fact]
        public void Stack_saved_in_the_module_format_reopens_and_exports_to_csv()
        {
            var component = NewStackupDocumentTests.CreateComponent(StandardAssemblyComponent.GetRuntimeComponentDescriptors());
            ((ILayerStackManagerComponent)component).ComponentContainer.Configure(config =>
                config.RegisterType<IStackupDocumentDataSerializerEngine, StackupDocumentKvlSerializer_V8_0>("StackupDocumentKvlSerializer_V8_0"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "Board.stackup"), csv = Path.Combine(dir, "Board.csv");

            var document = component.CreateNewStackupDocument(path);
            var stack = document.Stackup.Stacks.Single();
            var top = stack.Layers.Single(l => l.Name == "Top Layer");
            document.DocumentEditor.LayerEditor.InsertDefaultLayer(StandardLayerSchemaTypes.PlaneLayerTypeId, stack.Id, top.Id, false);
            document.SaveSilentToFile(null);
            Assert.StartsWith("|STACKUPVERSION=1|", File.ReadAllText(path));

            var reopened = component.OpenStackupDocument(path, true);
            var layers = reopened.Stackup.Stacks.Single().Layers;
            Assert.Equal(stack.Layers.Select(l => l.Name), layers.Select(l => l.Name));
            Assert.Equal(stack.Layers.Select(l => l.TypeId), layers.Select(l => l.TypeId));
            Assert.Equal(((ILayer2)top).Thickness, ((ILayer2)layers.Single(l => l.Name == "Top Layer")).Thickness);
            Assert.Equal(document.Stackup.CopperResistance, reopened.Stackup.CopperResistance);

            component.ExportDocument(reopened, csv, DocumentExportFormat.Csv, reopened.DimPreferences);
            var lines = File.ReadAllLines(csv);
            Assert.Equal(layers.Count + 1, lines.Length);
            Assert.StartsWith("3,Top Layer,Signal,", lines[3]);
            Assert.StartsWith("5,,Plane,", lines[5]);
        }

        static LayerData L(Guid typeId) => new LayerData { Id = Guid.NewGuid(), TypeId = typeId };

        static StackupDocumentData Doc(params LayerData[] layers)
        {
            var stack = new LayerStackData { Id = Guid.Empty };
            stack.Layers.AddRange(layers);
            stack.ViaSpans.Add(new ViaSpanData { Id = Guid.NewGuid() });
            var doc = new StackupDocumentData { Stackup = new StackupData() };
            doc.Stackup.Stacks.Add(stack);
            return doc;
        }

        // Merging the editor's stack into the board's keeps one full-stack via span and puts a
        // plating layer below the one the board already has.
        [Fact]
        public void Simple_merge_keeps_one_full_stack_span_and_the_plating_order()
        {
            LayerData s = L(StandardLayerSchemaTypes.SignalLayerTypeId), p1 = L(StandardLayerSchemaTypes.PlatingLayerTypeId), p2 = L(StandardLayerSchemaTypes.PlatingLayerTypeId);
            var board = Doc(new LayerData { Id = s.Id, TypeId = s.TypeId }, new LayerData { Id = p1.Id, TypeId = p1.TypeId });

            new SimpleDocumentMapper().Merge(board, Doc(s, p1, p2));

            var stack = board.Stackup.Stacks.Single();
            Assert.Single(stack.ViaSpans);
            Assert.Equal(new[] { s.Id, p1.Id, p2.Id }, stack.Layers.Select(l => l.Id));
        }

        // Copper under a core faces down, other copper up.
        [Fact]
        public void Simple_defaults_orient_copper_by_the_core_above()
        {
            LayerData top = L(StandardLayerSchemaTypes.SignalLayerTypeId), core = L(StandardLayerSchemaTypes.CoreLayerTypeId), bottom = L(StandardLayerSchemaTypes.SignalLayerTypeId);

            new SimpleDocumentMapper().SetupDefaults(Doc(top, core, bottom));

            Assert.Equal(CopperOrientation.Above, top.Properties["CopperOrientation"]);
            Assert.Equal(CopperOrientation.Below, bottom.Properties["CopperOrientation"]);
        }

        // A stackup the SDK handed out for one document and changed through it, given to another
        // document's SDK stackup editor, is the one that editor updates its stackup from.
        [Fact]
        public void Sdk_stackup_editor_updates_from_the_sdk_stackup_it_is_given()
        {
            var component = NewStackupDocumentTests.CreateComponent(StandardAssemblyComponent.GetRuntimeComponentDescriptors());
            IStackupDocument source = component.CreateNewStackupDocument(), target = component.CreateNewStackupDocument();
            var adapters = new AdapterFactory(new SdkAdapterResolver());
            var stackup = adapters.ExportObject<IStackup, Rt_LayerStackManager.Interfaces.ILsmSdkStackup>(source.Stackup);
            var editor = adapters.ExportObject<IStackupDocumentEditor, Rt_LayerStackManager.Interfaces.ILsmSdkDocumentEditor>(target.DocumentEditor).GetStackupEditor();

            stackup.SetState_RoughnessFactorModelSR_mm(0.5);
            editor.UpdateStackup(stackup);

            Assert.Equal(new LengthValue(0.5, LengthUnit.Millimeter), target.Stackup.RoughnessFactorModelSR);
        }

        // The SDK's layer names the library interfaces it supports: those derived from IXLibObject.
        [Fact]
        public void Sdk_layer_lists_its_library_interfaces()
        {
            var names = typeof(Rt_LayerStackManager.Interfaces.ILsmSdkLayer2).GetSupportedXLibInterfaces().Split(',');

            Assert.Contains("ILsmSdkLayer", names);
            Assert.DoesNotContain("IXLibObject", names);
        }
    }
}
