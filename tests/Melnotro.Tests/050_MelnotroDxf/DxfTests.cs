using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.Dxf
{
    /// <summary>
    /// The DXF exporter and importer the host creates through its CAD factory (by name, through
    /// DotNetSupport): the factory first activates the drawing library with the licensee's data,
    /// which only the maker's build fills in, so here the library does not start and neither does
    /// the factory.
    /// </summary>
    public class DxfTests
    {
        [Fact]
        public void The_factory_does_not_start_without_the_drawing_librarys_activation()
        {
            string board = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".PcbDoc");
            File.WriteAllLines(board, new[] { "net VCC", "track VCC 0 0 100 0 10" });
            try
            {
                var (code, output) = HostRun.Run("--document", board, "--create", "Melnotro.Dxf.CadFactory", Path.Combine(HostRun.OutputFolder, "Melnotro.Dxf.dll"), "CreateExporter=File=" + board + ".dxf");

                Assert.Equal(1, code);
                Assert.Contains("Host: Melnotro.Dxf.CadFactory in " + Path.Combine(HostRun.OutputFolder, "Melnotro.Dxf.dll") + " could not be created: InvalidOperationException: The drawing library is not activated.", output);
                Assert.False(File.Exists(board + ".dxf"));
            }
            finally
            {
                File.Delete(board);
            }
        }

        [Fact]
        public void A_layer_switched_off_in_the_file_reads_as_off()
        {
            string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".dxf");
            File.WriteAllLines(file, new[] { "0", "SECTION", "2", "TABLES", "0", "TABLE", "2", "LAYER",
                "0", "LAYER", "2", "Off", "70", "0", "62", "-3", "0", "LAYER", "2", "On", "70", "0", "62", "3",
                "0", "ENDTAB", "0", "ENDSEC", "0", "EOF" });
            try
            {
                using (var importer = new Melnotro.Dxf.AcadImporter())
                {
                    importer.Open(file);
                    Assert.False(importer.IsLayerOn("Off"));
                    Assert.True(importer.IsLayerOn("On"));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
