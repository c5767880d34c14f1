using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Tests.HostTests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Melnotro.Tests.TeldeZaServer
{
    /// <summary>
    /// The comparison plug-in's Compare on the host stand-in, on two sheets or two boards the test writes: the
    /// host opens both by path. Sheets are compared and the differences drawn and reported; for boards the
    /// comparer opens the board's stackup through the layer stack manager's server, which Mono cannot run to the end.
    /// </summary>
    public class CompareCommandTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cmp-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        (string Plugin, string Base, string New) Boards()
        {
            string plugin = HostRun.CopyPlugin("TeldeZa.dll", dir);
            string basePath = Path.Combine(dir, "Base.PcbDoc"), newPath = Path.Combine(dir, "New.PcbDoc");
            File.WriteAllLines(basePath, new[] { "net VCC", "track VCC 0 0 1000 0 10", "via VCC 1000 0 50 28" });
            File.WriteAllLines(newPath, new[] { "net VCC", "net GND", "track VCC 0 0 1000 0 12", "track GND 0 500 300 500 10" });
            return (plugin, basePath, newPath);
        }

        [Fact]
        public void ComparingTwoSheetsReportsTheirDifferencesAndDrawsThemOnTheNewerSheet()
        {
            string plugin = HostRun.CopyPlugin("TeldeZa.dll", dir);
            string basePath = Path.Combine(dir, "Base.SchDoc"), newPath = Path.Combine(dir, "New.SchDoc");
            // The host's sheets in the text its schematic editor saves: kind, then what is set on the object.
            File.WriteAllLines(basePath, new[] { "eLine Handle=L2 Location=0,0 Corner=1000000,0", "eLabel Handle=L1 Location=1000000,2000000 Text=Hello", "eLabel Handle=L3 Location=0,500000 Text=Gone" });
            File.WriteAllLines(newPath, new[] { "eLine Handle=L2 Location=0,0 Corner=1000000,0", "eLabel Handle=L1 Location=1000000,3000000 Text=Hello", "eLabel Handle=L4 Location=5000000,5000000 Text=New" });

            var (code, output) = HostRun.Run(plugin, $"TeldeZa.Server:Compare=BaseDocumentPath={basePath}|DocumentPath={newPath}|ComparisonKind=Physical");

            Assert.True(code == 0, output);
            string run = Directory.GetDirectories(dir).Single();
            var document = JObject.Parse(File.ReadAllText(Path.Combine(run, "ComparisonResult.json")))["PhysicalChanges"]["Documents"].Single();
            var items = document["Items"].ToDictionary(i => (string)i["ObjectHandle"], i => (string)i["ModificationKind"]);
            Assert.Equal(new Dictionary<string, string> { ["L1"] = "Updated", ["L3"] = "Removed", ["L4"] = "Added" }, items);
            var moved = document["Items"].Single(i => (string)i["ObjectHandle"] == "L1")["ChangedProperties"].Single();
            Assert.Equal(("Location", "{X=100mil,Y=200mil}", "{X=100mil,Y=300mil}"), ((string)moved["PropertyName"], (string)moved["OldValue"], (string)moved["NewValue"]));
            // The newer sheet drawn with each change's colour, the removed label drawn back onto it.
            string svg = File.ReadAllText(Path.Combine(run, "PhysicalChanges", "Svg", "PC.New.SchDoc.svg"));
            Assert.Contains(">Gone</text>", svg);
            Assert.Contains(">New</text>", svg);
            Assert.Equal("Svg", (string)document["Outputs"].Single()["Format"]);
            // The sheets the command opened are closed again.
            Assert.Contains("Host: closed document " + basePath, output);
            Assert.Contains("Host: closed document " + newPath, output);
        }

        [Fact]
        public void ComparingTwoBoardsOpensBothAndStopsAtTheLayerStackManagersWpfDocument()
        {
            var (plugin, basePath, newPath) = Boards();
            // The layer stack manager's server as the build lays it out: part 240's loader, with the newer module beside it.
            string lsm = HostRun.PartOutput("240_CSharpPlugin", "LayerStackManager.dll");

            var (code, output) = HostRun.Run("--option", "PCB.RigidFlex.SubstackPlanning=true", "--server", lsm, plugin,
                $"TeldeZa.Server:Compare=BaseDocumentPath={basePath}|DocumentPath={newPath}|ComparisonKind=Physical");

            Assert.True(code == 3, output);
            Assert.Contains("Host: opened PCB document " + basePath, output);
            Assert.Contains("Host: opened PCB document " + newPath, output);
            // The comparer starts the server by name; the board's stackup document it opens holds a WPF window, which Mono cannot load.
            Assert.Contains("Host: started server LayerStackManager as module LayerStackManager", output);
            Assert.Contains("Compare: failed: TypeLoadException", output);
            Assert.Contains("LayerStackDocument:dialog", output);
            // The run's output folder is made beside the newer document before the comparison.
            Assert.Single(Directory.GetDirectories(dir));
        }

        [Fact]
        public void ADocumentComparedWithItselfIsRefusedBeforeAnythingOpens()
        {
            var (plugin, basePath, _) = Boards();

            var (code, output) = HostRun.Run(plugin, $"TeldeZa.Server:Compare=BaseDocumentPath={basePath}|DocumentPath={basePath.ToUpperInvariant()}");

            Assert.True(code == 3, output);
            Assert.Contains("You cannot compare the same documents", output);
            Assert.DoesNotContain("Host: opened", output);
            Assert.Empty(Directory.GetDirectories(dir));
        }
    }
}
