using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Exporter;
using Xunit;

namespace Melnotro.Tests.ImportersAllegro
{
    /// <summary>
    /// Part 093's pad stack section as the binary file's exporter writes it: a via's lines carry the
    /// via flag, a surface-mount pad's do not.
    /// </summary>
    public class AllegroPadStackExportTests
    {
        private static PadStack Stack(string name, PadStackUsage usage) =>
            new PadStack(name, usage, new PadDrillInfo(), 1, 2, false, null, null, null, new List<PadMaskLayer>(), new List<PadDesignLayer>());

        [Fact]
        public void A_via_pad_stack_carries_the_via_flag_and_a_surface_mount_one_does_not()
        {
            var via = Stack("VIA20", PadStackUsage.Via);
            via.Next = Stack("SMD40", PadStackUsage.SMD);
            var board = new Board(0, 0, 1000, 800, 0, Unit.Mils, null, new Layers(), null, null, via, null, null, null, null, null, null, null);
            var file = Path.GetTempFileName();
            try
            {
                using (var exporter = new PadStackExporter(board))
                    exporter.Run(file);

                // Fields: S, PAD_NAME, REC_NUMBER, LAYER, FIXFLAG, VIAFLAG, ...
                var rows = File.ReadAllLines(file).Where(line => line.StartsWith("S!")).Select(line => line.Split('!')).ToList();
                Assert.NotEmpty(rows.Where(row => row[1] == "VIA20"));
                Assert.All(rows.Where(row => row[1] == "VIA20"), row => Assert.Equal("v", row[5]));
                Assert.All(rows.Where(row => row[1] == "SMD40"), row => Assert.Equal("", row[5]));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
