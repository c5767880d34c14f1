/*
 * Checks the drawing designer's DXF import entry with a composed measurement units service and a
 * host client whose internal options come from a dictionary. Dispose clears the global client, so
 * a later test does not inherit it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using Melnotro.Designer.PcbDrawing.Contracts;
using Melnotro.Designer.PcbDrawing;
using Melnotro.Designer.PcbDrawing.Importers;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.PcbDrawing
{
    /// <summary>
    /// Part 042: the drawing designer's importers entry. A DXF import starts the drawing library's
    /// runtime, which only the maker's build activates, so here it is refused before the file is read,
    /// whichever DXF library the host's internal option picks.
    /// </summary>
    public class PcbDrawingImportersTests : IDisposable
    {
        /// <summary>
        /// A MEF container that holds only MeasurementUnitsService; SatisfyImportsOnce fills the
        /// imports of the component it is given from that container.
        /// </summary>
        private sealed class Composition : IComponentCompositionService
        {
            private readonly CompositionContainer container = new CompositionContainer(new TypeCatalog(typeof(MeasurementUnitsService)));

            public void SatisfyImportsOnce(object component) => System.ComponentModel.Composition.AttributedModelServices.SatisfyImportsOnce(container, component);
        }

        /// <summary>
        /// xUnit calls Dispose after each test, which resets the static client shared across tests.
        /// </summary>
        public void Dispose() => DXP.GlobalVars.Client = null;

        [Theory]
        [InlineData(null)]
        [InlineData("True")]
        public void A_dxf_import_is_refused_without_the_drawing_librarys_activation(string teighaNet)
        {
            var options = new Dictionary<string, string>();
            // With null the option is left out of the dictionary; with "True" it is set, so both
            // choices of DXF library are covered.
            if (teighaNet != null)
                options["Draftsman.TeighaNet"] = teighaNet;
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["Internal_GetInternalOptions"] = _ => new Host.HostInternalOptions(options),
            });
            string file = Path.Combine(Path.GetTempPath(), "drawing-" + Guid.NewGuid().ToString("N") + ".dxf");
            // Writes a small ENTITIES section holding one LINE, so a file with content exists when
            // the import is attempted.
            File.WriteAllText(file, "0\nSECTION\n2\nENTITIES\n0\nLINE\n8\n0\n10\n0\n20\n0\n11\n10\n21\n5\n0\nENDSEC\n0\nEOF\n");
            try
            {
                // Record.Exception returns the exception thrown by the call, or null if there was
                // none.
                var error = Record.Exception(() => new ImportersEntry(new Composition()).ImportFromDxf(file, null, true));

                Assert.IsType<InvalidOperationException>(error);
                Assert.Equal("The drawing library is not activated.", error.Message);
            }
            finally
            {
                // The temporary file is deleted in finally, whatever the assertions do.
                File.Delete(file);
            }
        }

        [Fact]
        public void A_dxf_reader_whose_read_failed_is_disposed_without_error()
        {
            var reader = new DxfReader();

            // The random file name does not exist, so ReadDocument returns false; disposing the
            // reader afterwards must not throw.
            Assert.False(reader.ReadDocument(Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N") + ".dxf")));
            Assert.Null(Record.Exception(() => reader.Dispose()));
        }
    }
}
