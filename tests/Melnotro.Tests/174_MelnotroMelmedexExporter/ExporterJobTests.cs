/*
 * Runs the host process on a small text board so that it writes a board database through the
 * exporter's converter, then opens that database and checks the layers, nets, joined paths and via
 * it holds. A second case exports a board and imports the resulting database onto another board.
 * Each instance gets its own temporary folder: every case creates it before writing, and Dispose
 * removes it with everything in it. The converter gets its settings in one of two ways: as an XML
 * file written by the export options class, or as a File= argument that names the database
 * directly.
 */
extern alias melmedexexporter;

using System;
using System.IO;
using System.Linq;
using melmedexexporter::Melnotro.Melmedex.Exporter;
using Melmedex.Ansoft.Edb;
using Melmedex.Ansoft.Edb.Cell;
using Melmedex.Ansoft.Edb.Cell.Primitive;
using Melmedex.Ansoft.Edb.Definition;
using Melnotro.Tests.HostTests;
using Xunit;
using EdbPath = Melmedex.Ansoft.Edb.Cell.Primitive.Path;
using Path = System.IO.Path;

namespace Melnotro.Tests.MelmedexExporter
{
    /// <summary>
    /// The PCB editor of the host stand-in exporting its board to a Melmedex board database through
    /// the exporter's converter (174), with the export settings saved by the exporter's options; the
    /// database read back through the database library (its stand-in).
    /// </summary>
    [Collection("MelmedexHelper")]
    public class ExporterJobTests : IDisposable
    {
        /// <summary>
        /// A fresh folder name for each instance, and xUnit makes a new instance for every case, so
        /// no two cases or runs share files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "melmedex-export-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // The folder is missing if a case failed before creating it, so it is deleted only
            // when present.
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        [Fact]
        public void TheBoardIsExportedWithItsStackupNetsJoinedTracksAndVias()
        {
            Directory.CreateDirectory(dir);
            string board = Path.Combine(dir, "Board.PcbDoc"), settings = Path.Combine(dir, "export.xml"), database = Path.Combine(dir, "Board.aedb");
            // The board text is in mils. The VCC tracks run from 0,0 to 100,0 and from 100,50 to
            // 100,0, so they share the point 100,0. The via sits at 100,50 with a 30 mil pad and a
            // 12 mil hole, and the track widths are 10 and 20 mil.
            File.WriteAllLines(board, new[]
            {
                "net VCC", "net GND",
                "track VCC 0 0 100 0 10", "track VCC 100 50 100 0 10", "via VCC 100 50 30 12",
                "track GND 0 200 300 200 20",
            });
            // The converter takes its output path and length unit from this XML, which is why
            // every length read back below is in millimetres.
            var options = new MelmedexExportOptions();
            options.SetOutputFileName(database);
            options.SetLengthUnits(LengthUnit.Millimeters);
            Assert.True(options.SaveToXML(settings));

            // The export command's arguments are pipe-separated: the converter DLL's path and the
            // settings file.
            var (code, output) = HostRun.Run("--document", board,
                $"PCB:ExportMelmedexEDB=Converter={Path.Combine(HostRun.OutputFolder, "Melnotro.Melmedex.Exporter.dll")}|Settings={settings}");

            // The host's output is passed as the failure message, so a nonzero exit shows what the
            // host printed.
            Assert.True(code == 0, output);
            Layout layout = Database.Open(database, true).GetTopCircuitCells().Single().GetLayout();
            var layers = layout.GetLayerCollection().Layers(LayerTypeSet.AllLayerSet).Cast<StackupLayer>().ToList();
            // Layers come back from top to bottom.
            Assert.Equal(new[] { "Top Layer", "Dielectric 1", "Bottom Layer" }, layers.Select(l => l.GetName()));
            Assert.Equal(new[] { "copper", "FR-4", "copper" }, layers.Select(l => l.GetMaterial()));
            // Elevations from the bottom: the copper is 1.4 mil, the core 12.6 mil thick.
            Assert.Equal(new[] { "0.3556mm", "0.03556mm", "0mm" }, layers.Select(l => l.Elevation.ToString()));
            Assert.Equal(new[] { "VCC", "GND" }, layout.GetNets().Select(n => n.GetName()));

            // The two VCC tracks meet at 100,0: one path, in millimetres from the board's origin.
            var paths = layout.GetPrimitives().Cast<EdbPath>().ToDictionary(p => p.GetNet().GetName());
            // 100 mil is 2.54 mm and 50 mil is 1.27 mm, so the shared point 100,0 appears once,
            // between the two far ends.
            Assert.Equal(new[] { "0mm,0mm", "2.54mm,0mm", "2.54mm,1.27mm" }, paths["VCC"].GetCenterLine().Points.Select(p => $"{p.X},{p.Y}"));
            // The 10 mil track width is 0.254 mm.
            Assert.Equal("0.254mm", paths["VCC"].GetWidthValue().ToString());
            Assert.Equal("Top Layer", paths["GND"].GetLayer().GetName());

            // Single requires exactly one padstack instance, the via, in the layout.
            PadstackInstance via = layout.GetPadstackInstances().Single();
            Assert.True(via.IsVia());
            Assert.Equal("VCC", via.GetNet().GetName());
            Assert.True(via.GetLayerRange(out var top, out var bottom));
            Assert.Equal(("Top Layer", "Bottom Layer"), (top.GetName(), bottom.GetName()));
            PadstackDefData data = via.GetPadstackDef().GetData();
            data.GetHoleParametersValue(out var holeShape, out var hole, out _, out _, out _);
            // The 12 mil hole is 0.3048 mm, and the 30 mil pad checked below is 0.762 mm.
            Assert.Equal((PadGeometryType.Circle, "0.3048mm"), (holeShape, hole.Single().ToString()));
            Assert.True(data.GetPadParametersValue("Bottom Layer", PadType.RegularPad, out _, out var pad, out _, out _, out _));
            Assert.Equal("0.762mm", pad.Single().ToString());
        }
    
        // The converter's other direction: a database the editor exported is read onto another board of the same nets.
        [Fact]
        public void AnExportedDatabaseIsImportedOntoTheOpenBoard()
        {
            Directory.CreateDirectory(dir);
            string board = Path.Combine(dir, "Board.PcbDoc"), target = Path.Combine(dir, "Target.PcbDoc"), database = Path.Combine(dir, "Board.aedb");
            File.WriteAllLines(board, new[] { "net VCC", "net GND", "track VCC 0 0 100 0 10", "via VCC 100 0 30 12", "track GND 0 200 300 200 20" });
            // The target board holds nets but no tracks or vias, so every item the host lists
            // after the import came from the database.
            File.WriteAllLines(target, new[] { "net VCC", "net GND" });
            string converter = "Converter=" + Path.Combine(HostRun.OutputFolder, "Melnotro.Melmedex.Exporter.dll") + "|File=" + database;
            // No settings file here: File= names the database, and the same argument string serves
            // both the export and the import.
            Assert.Equal(0, HostRun.Run("--document", board, "PCB:ExportMelmedexEDB=" + converter).Code);

            var (code, output) = HostRun.Run("--document", target, "PCB:ImportMelmedexEDB=" + converter);

            Assert.True(code == 0, output);
            // The host prints the imported items in mils. They match the source board's lines, so
            // the round trip keeps the coordinates, the hole size and the widths.
            Assert.Contains($"Host: imported {database} into {target}", output);
            Assert.Contains("Host:   via 100,0 hole 12 net VCC", output);
            Assert.Contains("Host:   track 0,0 100,0 width 10 on Top Layer net VCC", output);
            Assert.Contains("Host:   track 0,200 300,200 width 20 on Top Layer net GND", output);
        }
    }
}
