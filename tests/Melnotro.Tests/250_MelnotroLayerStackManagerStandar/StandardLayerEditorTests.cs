using System;
using System.IO;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.UI;
using Melnotro.Tests.LayerStackManagerImplementation;
using Xunit;

namespace Melnotro.Tests.LayerStackManagerStandardStackup
{
    /// <summary>
    /// The standard stackup's layer editor (250) on a new standard document.
    /// </summary>
    public class StandardLayerEditorTests
    {
        // The component placement of the outer copper layers is fixed; that of an inner signal layer
        // can be edited.
        [Fact]
        public void Only_inner_copper_layers_take_another_component_placement()
        {
            var component = NewStackupDocumentTests.CreateComponent(StandardAssemblyComponent.GetRuntimeComponentDescriptors());
            var document = component.CreateNewStackupDocument(Path.Combine(Path.GetTempPath(), "lsm-" + Guid.NewGuid().ToString("N") + ".stackupx"));
            var stack = document.Stackup.Stacks.Single();
            var top = stack.Layers.Single(l => l.Name == "Top Layer");
            var bottom = stack.Layers.Single(l => l.Name == "Bottom Layer");
            var editor = document.DocumentEditor.LayerEditor;
            var inner = editor.InsertDefaultLayer(StandardLayerSchemaTypes.SignalLayerTypeId, stack.Id, top.Id, false);
            var placement = ((IEntity)top).Type.Properties.Dictionary.Keys.Single(k => k.Name == "ComponentPlacement");

            Assert.False(editor.CanEditProperty(top.LayerId, placement));
            Assert.False(editor.CanEditProperty(bottom.LayerId, placement));
            Assert.True(editor.CanEditProperty(inner.LayerId, placement));
        }
    }
}
