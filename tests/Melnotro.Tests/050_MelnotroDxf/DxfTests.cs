using System.IO;
using System.Runtime.Remoting;
using Melnotro.DotNetSupport;
using RT_ExpImpDxf;
using Xunit;

namespace Melnotro.Tests.Dxf
{
    /// <summary>
    /// The DXF exporter and importer the host creates through its CAD factory (by name, through
    /// DotNetSupport): a drawing written and read back, a file that is no DXF, and regions made
    /// only from closed chains of curves.
    /// </summary>
    public class DxfTests
    {
        private static ICadFactory Factory()
        {
            DotNetToolsConstructor.CreateDotNetTools(out var tools);
            var handle = ((IDotNetTools)tools).CreateObject(typeof(Melnotro.Dxf.CadFactory).Assembly.Location, "Melnotro.Dxf.CadFactory");
            return (ICadFactory)((ObjectHandle)handle).Unwrap();
        }

        private static string TempFile(string text = null)
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".dxf");
            if (text != null)
                File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void A_drawing_exported_as_dxf_is_imported_back()
        {
            var file = TempFile();
            var factory = Factory();
            var exporter = factory.CreateExporter();
            exporter.WriteLayer("Outline", 3);
            exporter.WriteMeasurement(1);
            exporter.WriteExtent(0, 0, 100, 50);
            exporter.WriteLine(0, 0, 100, 0, 0, "Outline", true);
            exporter.WriteArc(50, 0, 0, 10, 0, System.Math.PI, 0, "Outline", true);
            exporter.WriteText("U1", 5, 6, 0, 2, 0, false, true, false, "Unknown", "Arial");
            exporter.WriteBlock("PAD");
            exporter.WriteCircle(0, 0, 0, 1.5, 0, "Outline", true);
            exporter.WriteInsert(20, 30, 0, "pad", 0);
            exporter.Save(file, 13);

            var importer = factory.CreateImporter();
            importer.Open(file);
            File.Delete(file);
            Assert.Equal(1, importer.GetMeasurement());
            Assert.Equal(100, importer.GetLimMaxX());
            Assert.Equal(2, importer.GetLayerCount());
            Assert.Equal("Outline", importer.GetLayerName(1));
            Assert.True(importer.IsLayerOn("Outline"));

            var model = importer.GetBlockByName("*Model_Space");
            Assert.Equal(4, model.GetItemsCount());
            var line = (IAcadLine)model.GetItem(0);
            Assert.Equal(("AcDbLine", "Outline", 100.0), (line.GetEntityName(), line.GetLayer(), line.GetEndPointX()));
            var arc = (IAcadArc)model.GetItem(1);
            Assert.Equal(40, arc.GetEndPointX(), 9);
            var text = (IAcadText)model.GetItem(2);
            Assert.Equal(("U1", "0"), (text.GetText(), text.GetLayer()));
            var insert = (IAcadBlockReference)model.GetItem(3);
            Assert.Equal(("PAD", 20.0), (insert.GetName(), insert.GetInsertionPointX()));
            var pad = importer.GetBlockByName("PAD");
            Assert.Equal(1.5, ((IAcadCircle)pad.GetItem(0)).GetRadius());
            importer.DisposeTeigha();
        }

        [Fact]
        public void A_file_that_is_no_dxf_is_refused()
        {
            var file = TempFile("<svg/>\n");
            var importer = Factory().CreateImporter();
            Assert.Throws<InvalidDataException>(() => importer.Open(file));
            File.Delete(file);
        }

        [Fact]
        public void Regions_are_made_from_one_closed_chain_of_curves_only()
        {
            var exporter = Factory().CreateExporter();
            var closed = exporter.CreateNewRegionEntityList();
            closed.Add(exporter.WriteLine(0, 0, 10, 0, 0, "0", false));
            closed.Add(exporter.WriteLine(10, 10, 10, 0, 0, "0", false));
            closed.Add(exporter.WriteArc(5, 10, 0, 5, 0, System.Math.PI, 0, "0", false));
            closed.Add(exporter.WriteLine(0, 10, 0, 0, 0, "0", false));
            var open = exporter.CreateNewRegionEntityList();
            open.Add(exporter.WriteLine(0, 0, 10, 0, 0, "0", false));
            open.Add(exporter.WriteLine(10, 0, 10, 10, 0, "0", false));

            var region = exporter.WriteRegion(closed, "0", 1, false);
            Assert.Equal("AcDbRegion", region.GetEntityName());
            Assert.Null(exporter.WriteRegion(open, "0", 1, false));
        }
    }
}
