/*
 * Starts the host with a copy of the exporter's DLL and checks how the host loads it. It then
 * saves the export and import options to XML and reloads them, and checks that a missing or broken
 * file changes nothing. Each instance owns a fresh temporary folder, which Dispose deletes with
 * everything in it when present.
 */
extern alias melmedexexporter;

using System;
using System.IO;
using melmedexexporter::Melnotro.Melmedex.Exporter;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.MelmedexExporter
{
    /// <summary>
    /// The exporter plug-in (174) started by the host stand-in, and its export and import settings
    /// kept as XML.
    /// </summary>
    public class ExporterPluginTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "melmedex-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        [Fact]
        public void HostStartsTheExporterModuleWhichHasNoCommands()
        {
            // CopyPlugin puts the DLL into the folder and gives its path to the host; the command
            // is written as module:command.
            var (code, output) = HostRun.Run(HostRun.CopyPlugin("Melnotro.Melmedex.Exporter.dll", dir), "MelmedexEDBExport:Export");

            // Exit code 3 together with "unknown command" shows that the module loaded but has no
            // Export command.
            Assert.True(code == 3, output);
            Assert.Contains("as module MelmedexEDBExport", output);
            Assert.Contains("unknown command Export of module MelmedexEDBExport", output);
        }

        [Fact]
        public void SettingsAreSavedAndReloaded()
        {
            var export = new MelmedexExportOptions();
            export.SetOutputFileName(@"C:\out\board.aedb");
            export.SetResistorPrefixes("R, RN");
            export.SetLengthUnits(LengthUnit.Millimeters);
            export.SetMergeNetTies(false);
            export.SetDefaultCapacitance("10nF");
            // Neither the folder nor its settings subfolder exists yet, and SaveToXML must still
            // succeed there.
            string exportFile = Path.Combine(dir, "settings", "export.xml");
            Assert.True(export.SaveToXML(exportFile));

            var reloaded = new MelmedexExportOptions();
            Assert.True(reloaded.LoadFromXML(exportFile));
            Assert.Equal(@"C:\out\board.aedb", reloaded.GetOutputFileName());
            Assert.Equal("R, RN", reloaded.GetResistorPrefixes());
            Assert.Equal(LengthUnit.Millimeters, reloaded.GetLengthUnits());
            Assert.False(reloaded.GetMergeNetTies());
            Assert.Equal("10nF", reloaded.GetDefaultCapacitance());
            // Default inductance was never set, so the reloaded options show the default, 1pH.
            Assert.Equal("1pH", reloaded.GetDefaultInductance());

            var import = new MelmedexImportOptions();
            import.SetInputFileName("in.aedb");
            string importFile = Path.Combine(dir, "import.xml");
            Assert.True(import.SaveToXML(importFile));
            var importReloaded = new MelmedexImportOptions();
            Assert.True(importReloaded.LoadFromXML(importFile));
            Assert.Equal("in.aedb", importReloaded.GetInputFileName());
        }

        [Fact]
        public void AMissingOrBrokenSettingsFileLeavesTheSettingsAsTheyWere()
        {
            Directory.CreateDirectory(dir);
            string broken = Path.Combine(dir, "broken.xml");
            // Truncated XML with unclosed elements.
            File.WriteAllText(broken, "<MelmedexExportOptions><ResistorPrefixes>Q");
            var options = new MelmedexExportOptions();
            options.SetResistorPrefixes("R");

            // Both loads fail, and the prefix set beforehand is kept.
            Assert.False(options.LoadFromXML(broken));
            Assert.False(options.LoadFromXML(Path.Combine(dir, "none.xml")));
            Assert.Equal("R", options.GetResistorPrefixes());
        }
    }
}
