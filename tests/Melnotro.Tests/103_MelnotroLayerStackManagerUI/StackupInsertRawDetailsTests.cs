using System;
using System.Data;
using System.IO;
using System.Linq;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI;
using Melnotro.LayerStackManager.UI.ViewModels.Board;
using Melnotro.Tests.LayerStackManagerImplementation;
using Xunit;

namespace Melnotro.Tests.LayerStackManagerUI
{
    /// <summary>
    /// The board view's preview of the layers an insert touches (103), on a new standard document.
    /// </summary>
    public class StackupInsertRawDetailsTests
    {
        // From the given layer on, at most as many layers as asked (a new document's layers have no
        // numbers; no thickness shows empty); an unknown stack gives the empty table.
        [Fact]
        public void The_preview_lists_the_layers_from_the_given_one()
        {
            var component = NewStackupDocumentTests.CreateComponent(StandardAssemblyComponent.GetRuntimeComponentDescriptors());
            var document = (IStackupDocumentInternal)component.CreateNewStackupDocument(Path.Combine(Path.GetTempPath(), "lsm-" + Guid.NewGuid().ToString("N") + ".stackupx"));
            var bottom = document.Stackup.Stacks.Single().Layers.Single(l => l.Name == "Bottom Layer");

            var table = StackupInsertRawDetailsCreator.Create(document, bottom.LayerId, 5);
            var rows = table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToList();

            Assert.Equal(new[] { "|Bottom Layer||1.4mil", "|Bottom Solder||0.4mil", "|Bottom Overlay||" }, rows);
            var none = StackupInsertRawDetailsCreator.Create(document, new LayerId(bottom.Id, Guid.NewGuid()), 3);
            Assert.Equal(4, none.Columns.Count);
            Assert.Empty(none.Rows);
        }
    }
}
