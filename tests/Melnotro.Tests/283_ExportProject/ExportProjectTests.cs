/*
 * Runs the ExportProject plugin through HostRun, which starts the host with a plugin path and
 * command arguments and returns the exit code and output. Each run works over a project written
 * into a fresh temp folder. Project copies the plugin and writes a sheet and a project file, and
 * Run puts that plugin ahead of the arguments. The commands write one JSON file per document plus
 * project.json, pack them into an archive for the output job, or fail with exit code 3 and a
 * message. The last two tests call the settings and colour helpers directly.
 */
extern alias exportproject;

using System;
using System.IO;
using System.Linq;
using Melnotro.Tests.HostTests;
using Newtonsoft.Json.Linq;
using Xunit;
using Configuration = exportproject::Melnotro.Collaboration.Configuration.Configuration;
using EDimensionStyle = exportproject::Melnotro.Collaboration.EDimensionStyle;
using OutputJobSettings = exportproject::Melnotro.OutputJobSettings;

namespace Melnotro.Tests.ExportProject
{
    /// <summary>
    /// Part 283 on the host stand-in (module DesignReview): ARKExport writes a project's documents
    /// as JSON into the output folder, GenerateSystemBOM asks the BOM engine for the system BOM.
    /// </summary>
    public class ExportProjectTests : IDisposable
    {
        /// <summary>
        /// The folder name is unique per test instance, and Dispose deletes it with all it holds.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "exportproject-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private string Out => Path.Combine(dir, "out");

        /// <summary>
        /// Project() runs before the arguments are joined, so the sheet and project files exist
        /// before the host starts.
        /// </summary>
        private (int Code, string Output) Run(params string[] args) => HostRun.Run(new[] { Project() }.Concat(args).ToArray());

        private string Project()
        {
            // The plugin is copied into the same folder the project files are written to.
            string plugin = HostRun.CopyPlugin("ExportProject.dll", dir);
            // One sheet with a resistor; the project's file names the sheet and its compiled component.
            File.WriteAllText(Path.Combine(dir, "Sheet1.SchDoc"),
                "eSchComponent Handle=U1 Location=1000000,2000000 LibReference=RES UniqueId=UNIQ1\n  eDesignator Text=R1\n  eParameter Name=Value Text=10k\n");
            File.WriteAllText(Path.Combine(dir, "Board.PrjPcb"), "R1\tUNIQ1\nSheet1.SchDoc\n");
            return plugin;
        }

        // The output job: the host creates its factory by name and its host exports the focused project into the archive.
        [Fact]
        public void The_output_job_packs_the_focused_projects_export_into_its_archive()
        {
            string plugin = Project();

            // The plugin path comes straight from Project(). --project puts the project in focus,
            // --create names the factory, and the GenerateOutput parameter gives the folder where
            // collaboration.zip is written.
            var (code, output) = HostRun.Run("--project", Path.Combine(dir, "Board.PrjPcb"), "--create", "Melnotro.OutputJobFactory", plugin, "GenerateOutput=OutputFolder=" + Out);

            Assert.True(code == 0, output);
            Assert.Contains("Host: Melnotro.OutputJobFactory.GenerateOutput: " + Path.Combine(Out, "collaboration.zip"), output);
            // The archive's directory names its entries as they are.
            Assert.Contains("project.json", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(Out, "collaboration.zip"))));
        }

        /// <summary>
        /// Pipe-separated Name=Value pairs: the project file and the folder to write into.
        /// </summary>
        private string Parameters => "Project=" + Path.Combine(dir, "Board.PrjPcb") + "|OutputFolder=" + Out;

        [Fact]
        public void ARKExport_writes_the_sheet_the_search_dictionary_and_the_project()
        {
            var (code, output) = Run("DesignReview:ARKExport=" + Parameters);

            Assert.True(code == 0, output);
            Assert.Contains("Host: DesignReview:ARKExport: done", output);
            var project = JObject.Parse(File.ReadAllText(Path.Combine(Out, "project.json")));
            Assert.Equal("Board", (string)project["name"]);
            var documents = project["documents"].ToArray();
            // The sheet comes first, and the dictionary is written last.
            Assert.Equal(new[] { "SCH", "DICTIONARY" }, documents.Select(d => (string)d["type"]));
            // The output folder must hold exactly project.json and one "<id>.json" per document.
            // Both sides are sorted, so file order does not matter.
            Assert.Equal(new[] { "project.json" }.Concat(documents.Select(d => (string)d["id"] + ".json")).OrderBy(n => n),
                Directory.GetFiles(Out).Select(Path.GetFileName).OrderBy(n => n));

            var sheet = JObject.Parse(File.ReadAllText(Path.Combine(Out, documents[0]["id"] + ".json")));
            var part = (JObject)sheet["parts"].Single();
            Assert.Equal("R1", (string)part["physicalDesignator"]);
            // x is the sheet location's first coordinate, taken as written.
            Assert.Equal(1000000, (int)part["x"]);
            Assert.Equal("10k", (string)part["properties"].Single(p => (string)p["name"] == "Value")["value"]);
            // The Library Reference property comes from the sheet's LibReference=RES.
            Assert.Equal("RES", (string)part["properties"].Single(p => (string)p["name"] == "Library Reference")["value"]);

            // The dictionary finds the sheet by its name and the part by its designator and properties.
            var dictionary = JObject.Parse(File.ReadAllText(Path.Combine(Out, documents[1]["id"] + ".json")));
            // Search values are keyed by the id of the document they find.
            var texts = dictionary["documentSearchValues"][(string)documents[0]["id"]].Select(v => (string)v["text"]).ToList();
            Assert.Contains("Sheet1.SchDoc", texts);
            Assert.Contains("R1", texts);
            Assert.Contains("Value = 10k", texts);
        }

        [Fact]
        public void ARKExport_exports_a_board_beside_a_sheet_with_its_wire_and_sheet_symbol()
        {
            // Writes its own files instead of calling Project(), so the sheet holds a wire and a
            // sheet symbol and the project also lists a board.
            string plugin = HostRun.CopyPlugin("ExportProject.dll", dir);
            File.WriteAllText(Path.Combine(dir, "Sheet1.SchDoc"), "eWire Location=0,0 VerticesCount=2 Vertex1=0,0 Vertex2=1000000,0\n" +
                "eSheetSymbol Location=3000000,3000000\n  eSheetName Text=Sub\n  eSheetFileName Text=Sub.SchDoc\n");
            File.WriteAllText(Path.Combine(dir, "Board.PcbDoc"), "net GND\ntrack GND 0 0 1000 0 10\nvia GND 1000 0 50 25\n");
            File.WriteAllText(Path.Combine(dir, "Board.PrjPcb"), "Sheet1.SchDoc\nBoard.PcbDoc\n");

            // No --project here: the project comes from the Project parameter alone.
            var (code, output) = HostRun.Run(plugin, "DesignReview:ARKExport=" + Parameters);

            // The board is no sheet: only the PCB editor reads it.
            Assert.True(code == 0, output);
            var documents = JObject.Parse(File.ReadAllText(Path.Combine(Out, "project.json")))["documents"].ToArray();
            // The board's document sits between the sheet and the dictionary.
            Assert.Equal(new[] { "SCH", "PCB", "DICTIONARY" }, documents.Select(d => (string)d["type"]));
            var sheet = JObject.Parse(File.ReadAllText(Path.Combine(Out, documents[0]["id"] + ".json")));
            Assert.Equal(1000000, (int)sheet["wiringObjects"].Single()["segments"].Single()["x2"]);
            var symbol = sheet["sheetSymbols"].Single();
            Assert.Equal(new[] { "Sub", "Sub.SchDoc" }, new[] { (string)symbol["name"]["text"], (string)symbol["fileName"]["text"] });

            var board = JObject.Parse(File.ReadAllText(Path.Combine(Out, documents[1]["id"] + ".json")));
            // The board file's track end of 1000 comes out as 10000000, a factor of 10000 between
            // the file's units and the export's.
            Assert.Equal(10000000, (int)board["Nets"].Single()["Tracks"].Single()["X2"]);
            Assert.Equal("GND", (string)board["Board"]["Vias"].Single()["NetName"]);
            // The export lists just the two layers asserted.
            Assert.Equal(new[] { "Top Layer", "Bottom Layer" }, board["Board"]["Layers"].Select(l => (string)l["Name"]));
        }

        [Fact]
        public void ARKExport_without_an_output_folder_fails_before_the_project_is_opened()
        {
            // Without OutputFolder the command exits with 3, and the output folder is never
            // created, so the check comes before anything is written.
            var (code, output) = Run("DesignReview:ARKExport=Project=" + Path.Combine(dir, "Board.PrjPcb"));

            Assert.Equal(3, code);
            Assert.Contains("DesignReview:ARKExport: failed: Exception: Missing required OutputFolder parameter", output);
            Assert.False(Directory.Exists(Out));
        }

        [Fact]
        public void GenerateSystemBOM_stops_at_the_native_client_api_the_BOM_engine_is_started_through()
        {
            string bom = HostRun.CopyPlugin("BomManagerFactory.dll", dir);

            // The BOM plugin is loaded with --server, beside the ExportProject plugin that Run
            // adds.
            var (code, output) = Run("--server", bom, "DesignReview:GenerateSystemBOM=" + Parameters);

            // The project has no BOM document but a flattened one: the manager would cover the
            // project, but the BOM engine's factory is asked for through the host's native agile
            // client API, which no stand-in can answer.
            Assert.Equal(3, code);
            Assert.Contains("DesignReview:GenerateSystemBOM: failed: EntryPointNotFoundException", output);
            // The failure comes before any BOM file is written.
            Assert.False(File.Exists(Path.Combine(Out, "SystemBOM.xml")));
        }

        [Fact]
        public void Output_job_settings_are_read_back_from_their_parameters_clamped_and_by_number()
        {
            // The arguments are version, measurement system, precision and the wise-support flag.
            var settings = new OutputJobSettings { Configuration = new Configuration(Configuration.IPC2581Version.A, EDimensionStyle.Imperial, 9, true) };
            // ExportToParameters gives the parameter string that ImportFromParameters reads back.
            settings.ExportToParameters(out string parameters);
            var read = new OutputJobSettings();
            read.ImportFromParameters(parameters);

            Assert.Equal(Configuration.IPC2581Version.A, read.Configuration.Version);
            Assert.Equal(9, read.Configuration.FloatingPointPrecision);
            Assert.True(read.Configuration.IsWiseSupport);

            // A version given by its number, a precision past the limit, an unknown measurement system.
            read.ImportFromParameters("Record=IPC2581View|IPC2581Version=0|FloatingPointPrecision=20|MeasurementSystem=Cubits");
            Assert.Equal(Configuration.IPC2581Version.B, read.Configuration.Version);
            Assert.Equal(15, read.Configuration.FloatingPointPrecision);
            Assert.Equal(EDimensionStyle.Imperial, read.Configuration.MeasurementSystem);
            // A negative precision is clamped to 0, so precision stays in 0 to 15.
            Assert.Equal(0, new Configuration(Configuration.IPC2581Version.B, EDimensionStyle.Metric, -3, false).FloatingPointPrecision);
        }

        [Fact]
        public void Colours_are_turned_from_the_host_s_BGR_to_RGB()
        {
            // The lower three bytes are reversed: 11 22 33 becomes 33 22 11.
            Assert.Equal(0x00332211u, exportproject::ExportProject.Utils.ConvertUtils.ConvertEndians(0x00112233u));
            // The top byte is dropped: 0x7F112233 gives the same result as 0x00112233.
            Assert.Equal(0x00332211u, exportproject::ExportProject.Utils.ConvertUtils.ConvertEndians(0x7F112233));
        }
    }
}
