/*
 * Checks the layer stack manager component, built with three null arguments, on its document
 * paths. Its serializer writes a document to a file and reads it back, reporting the format found.
 * A save in a format no engine supports throws and leaves the existing file untouched. The file
 * provider joins a bare file name to a given directory, and ExportDocument writes the default
 * stack's layers as CSV, one line per layer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.DataModel.Documents;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.LayerStackManagerImplementation
{
    /// <summary>
    /// The layer stack manager's document files: a stack written through the component's serializer
    /// (the newest format its engines offer) and read back; a document's layer table exported to CSV.
    /// </summary>
    public class LayerStackDocumentTests
    {
        [Fact]
        public void A_stack_saved_by_the_component_reads_back_layer_by_layer()
        {
            var component = new LayerStackManagerComponent(null, null, null);
            var serializer = component.GetDocumentDataSerializer();
            var stack = new LayerStackData { Id = Guid.NewGuid(), Name = "Board", IsSymmetric = true };
            var names = new[] { "Top", "Core", "Bottom" };
            foreach (var name in names)
            {
                // Each layer gets its own TypeId, so the read-back comparison shows TypeIds
                // survive layer by layer.
                var layer = new LayerData { Id = Guid.NewGuid(), Name = name, IsEnabled = true, TypeId = Guid.NewGuid() };
                // Core is 10 mil and the others 1.4 mil; Core sits at index 1, which is checked
                // after reading.
                layer.Properties["Thickness"] = new LengthValue(name == "Core" ? 10 : 1.4, LengthUnit.Mil);
                stack.Layers.Add(layer);
            }
            var document = new StackupDocumentData { Version = new Version(1, 0), DocumentId = Guid.NewGuid(), RevisionId = Guid.NewGuid(), Stackup = new StackupData() };
            document.Stackup.Stacks.Add(stack);

            var path = Path.Combine(Path.GetTempPath(), "lsm-" + Guid.NewGuid().ToString("N") + ".stackupx");
            try
            {
                // XmlDefault is requested, and the test expects reading to report Xml_1_1 as the
                // format found.
                serializer.Serialize(path, document, StackupDocumentFormats.XmlDefault);
                var read = serializer.Deserialize(path, out var format);

                Assert.Equal(StackupDocumentFormats.Xml_1_1, format);
                Assert.Equal(document.DocumentId, read.DocumentId);
                var readStack = read.Stackup.Stacks.Single();
                Assert.Equal("Board", readStack.Name);
                Assert.True(readStack.IsSymmetric);
                Assert.Equal(names, readStack.Layers.Select(l => l.Name));
                Assert.Equal(stack.Layers.Select(l => l.TypeId), readStack.Layers.Select(l => l.TypeId));
                Assert.Equal(new LengthValue(10, LengthUnit.Mil), readStack.Layers[1].Properties["Thickness"]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void A_save_that_no_engine_can_write_leaves_the_existing_file_as_it_was()
        {
            var serializer = new LayerStackManagerComponent(null, null, null).GetDocumentDataSerializer();
            // Same serialization format as XmlDefault, but a version no engine offers, so
            // Serialize throws.
            var format = new StackupDocumentFormat(StackupDocumentFormats.XmlDefault.SerializationFormat, new Version(99, 0), ".stackupx", "Future");
            var document = new StackupDocumentData { Version = new Version(1, 0), DocumentId = Guid.NewGuid(), RevisionId = Guid.NewGuid(), Stackup = new StackupData() };
            var path = Path.Combine(Path.GetTempPath(), "lsm-" + Guid.NewGuid().ToString("N") + ".stackupx");
            try
            {
                // Known content to show that the failed save neither replaces nor truncates the
                // file.
                File.WriteAllText(path, "saved before");
                Assert.ThrowsAny<Exception>(() => serializer.Serialize(path, document, format));
                Assert.Equal("saved before", File.ReadAllText(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void A_bare_file_name_is_placed_in_the_given_directory()
        {
            // The directory is never created; the provider only combines the path.
            var directory = Path.Combine(Path.GetTempPath(), "lsm-" + Guid.NewGuid().ToString("N"));
            var provider = new LayerStackManagerComponent(null, null, null).CreateStackupDocumentDataFileProvider(null, false, true, "Board.stackupx", directory);

            Assert.Equal(Path.Combine(directory, "Board.stackupx"), provider.DocumentFileName);
        }

        /// <summary>
        /// Builds an ILayer through HostObject.Of, whose Name, Thickness and Properties getters
        /// return the given values.
        /// </summary>
        private static ILayer Layer(string name, double mil, Dictionary<string, object> properties) => HostObject.Of<ILayer>(new Dictionary<string, Func<object[], object>>
        {
            ["get_Name"] = a => name,
            ["get_Thickness"] = a => new LengthValue(mil, LengthUnit.Mil),
            ["get_Properties"] = a => (IReadOnlyDictionary<string, object>)properties,
        });

        [Fact]
        public void The_default_stack_exports_to_csv_a_line_a_layer()
        {
            var stackId = Guid.NewGuid();
            var layers = new[]
            {
                Layer("Top", 1.4, new Dictionary<string, object>()),
                Layer("Core, FR-4", 10, new Dictionary<string, object> { ["DielectricConstant"] = new DimensionlessValue(4.2) }),
                Layer("Bottom", 1.4, new Dictionary<string, object>()),
            };
            // The stack answers only its Id. GetLayersOfStack returns the layers for that Id and
            // an empty array for any other, so the export must ask with the default stack's own
            // Id.
            var stack = HostObject.Of<ILayerStack>(new Dictionary<string, Func<object[], object>> { ["get_Id"] = a => stackId });
            var stackup = HostObject.Of<IStackup>(new Dictionary<string, Func<object[], object>>
            {
                ["get_DefaultStack"] = a => stack,
                ["GetLayersOfStack"] = a => (Guid)a[0] == stackId ? layers : new ILayer[0],
            });
            var document = HostObject.Of<IStackupDocument>(new Dictionary<string, Func<object[], object>> { ["get_Stackup"] = a => stackup });
            var path = Path.Combine(Path.GetTempPath(), "lsm-" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                new LayerStackManagerComponent(null, null, null).ExportDocument(document, path, DocumentExportFormat.Csv);

                var lines = File.ReadAllLines(path);
                // Eight columns; each data line starts with a one-based layer number.
                Assert.Equal("#,Name,Type,Material,Thickness,Dk,Df,Weight", lines[0]);
                // The header plus three layer lines.
                Assert.Equal(4, lines.Length);
                Assert.StartsWith("1,Top,", lines[1]);
                // Top has no properties, so Dk, Df and Weight are empty, and Material is empty
                // too.
                Assert.EndsWith(",,1.4mil,,,", lines[1]);
                // The name containing a comma is quoted, so it stays one field.
                Assert.StartsWith("2,\"Core, FR-4\",", lines[2]);
                // Thickness is written with its unit as 10mil and Dk from DielectricConstant as
                // 4.2; Material, Df and Weight stay empty.
                Assert.EndsWith(",,10mil,4.2,,", lines[2]);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
