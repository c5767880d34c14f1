using System;
using System.IO;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.Component;
using Xunit;

namespace Melnotro.Tests.LayerStackManagerImplementation
{
    /// <summary>
    /// The layer stack manager's document files: a stack written through the component's serializer
    /// (the newest format its engines offer) and read back.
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
                var layer = new LayerData { Id = Guid.NewGuid(), Name = name, IsEnabled = true, TypeId = Guid.NewGuid() };
                layer.Properties["Thickness"] = new LengthValue(name == "Core" ? 10 : 1.4, LengthUnit.Mil);
                stack.Layers.Add(layer);
            }
            var document = new StackupDocumentData { Version = new Version(1, 0), DocumentId = Guid.NewGuid(), RevisionId = Guid.NewGuid(), Stackup = new StackupData() };
            document.Stackup.Stacks.Add(stack);

            var path = Path.Combine(Path.GetTempPath(), "lsm-" + Guid.NewGuid().ToString("N") + ".stackupx");
            try
            {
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
    }
}
