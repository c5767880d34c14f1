/*
 * Runs the analyzer module's commands through the host runner and checks the rules its jobs rest
 * on. The host tests copy the plugin into a temporary folder and read the exit code and printed
 * log; commands that build the analyzer document end in a TypeLoadException on its inspector
 * field. The rules tests use the analyzer's internal types directly: a zipped template read back
 * through the helper's keyed serializers, a layer colour round trip, the licence check, a
 * simulation whose simulator cannot be built, and contours filtered by area. One test sets the
 * global client and clears it afterwards.
 */
extern alias pdnanalyzer;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using ClipperLib;
using Melnotro.Tests.HostTests;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Serialization;
using Xunit;
using PDNADocumentHelper = pdnanalyzer::PDNAnalyzer.Serialization.PDNADocumentHelper;
using PDNARepository = pdnanalyzer::PDNAnalyzer.Repositories.PDNARepository;
using PDNADocumentXmlSerializer_V2_0 = pdnanalyzer::PDNAnalyzer.Serialization.PDNADocumentXmlSerializer_V2_0;
using PDNADocumentXmlSerializer_V2_1 = pdnanalyzer::PDNAnalyzer.Serialization.PDNADocumentXmlSerializer_V2_1;
using MeshContours = pdnanalyzer::PDNAnalyzer.DataModel.Primitives.MeshContours;
using LayerDataModel = pdnanalyzer::PDNAnalyzer.DataModel.LayerDataModel;

namespace Melnotro.Tests.PDNAnalyzerKeysight
{
    /// <summary>
    /// Part 271 (module PDNAnalyzerKeysight) on the host stand-in: its commands are registered and run
    /// up to where Mono stops them (the analyzer's document holds a WPF control, its error box is WPF's).
    /// </summary>
    public class PDNAnalyzerHostTests : IDisposable
    {
        /// <summary>
        /// A folder per test instance that receives the copied plugin and any board files. It may
        /// never be created, so Dispose checks that it exists before deleting.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pdnanalyzer-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// Copies the plugin DLL into dir and runs the host with that folder as its library and the
        /// plugin, followed by the command arguments. It returns the exit code and the printed
        /// output.
        /// </summary>
        private (int Code, string Output) Run(params string[] args)
        {
            string plugin = HostRun.CopyPlugin("PDNAnalyzerKeysight.dll", dir);
            return HostRun.Run(new[] { "--library", dir, plugin }.Concat(args).ToArray());
        }

        [Fact]
        public void CreateNewPDNAnalyzerDocument_without_a_project_stops_at_its_error_box()
        {
            var (code, output) = Run("PDNAnalyzerKeysight:CreateNewPDNAnalyzerDocument");

            // Exit code 3 goes with a failed command. The log shows the host loaded, the WPF
            // message box was reached, and then the command failed.
            Assert.Equal(3, code);
            Assert.Contains("Host: loaded", output);
            Assert.Contains("Melnotro.Controls.Wpf.MessageBox:Show", output);
            Assert.Contains("PDNAnalyzerKeysight:CreateNewPDNAnalyzerDocument: failed", output);
        }

        // With the focused project holding a board, the workspace manager makes the new document through the
        // module's document factory, up to the document's WPF inspector.
        [Fact]
        public void CreateNewPDNAnalyzerDocument_for_a_project_with_a_board_reaches_the_analyzer_document()
        {
            Directory.CreateDirectory(dir);
            // A one-track board and a project file that lists it give the focused project a board
            // for the command to use.
            File.WriteAllText(Path.Combine(dir, "Board.PcbDoc"), "net VCC\ntrack VCC 0 0 1000 0 20\n");
            File.WriteAllText(Path.Combine(dir, "Board.PrjPcb"), "Board.PcbDoc\n");

            var (code, output) = Run("--project", Path.Combine(dir, "Board.PrjPcb"), "PDNAnalyzerKeysight:CreateNewPDNAnalyzerDocument");

            // The command itself finishes with code 0. The failure in the log belongs to the
            // workspace manager's OpenObject, which hit the inspector's type load.
            Assert.Equal(0, code);
            Assert.Contains("WorkspaceManager:OpenObject: failed: " + InspectorStop, output);
        }

        [Fact]
        public void OpenPDNAnalyzerDocument_opens_nothing_without_a_board_and_reaches_the_analyzer_document_of_one()
        {
            // Without --document the command opens nothing and still finishes with code 0.
            var (code, output) = Run("PDNAnalyzerKeysight:OpenPDNAnalyzerDocument");
            Assert.Equal(0, code);
            Assert.Contains("Host: PDNAnalyzerKeysight:OpenPDNAnalyzerDocument: done", output);

            string board = Path.Combine(dir, "Board.PcbDoc");
            File.WriteAllText(board, "net VCC\ntrack VCC 0 0 1000 0 20\n");
            (code, output) = Run("--document", board, "PDNAnalyzerKeysight:OpenPDNAnalyzerDocument");
            // With a board given, the command gets as far as the analyzer document, fails on the
            // inspector and ends with code 3.
            Assert.Equal(3, code);
            Assert.Contains("PDNAnalyzerKeysight:OpenPDNAnalyzerDocument: failed: " + InspectorStop, output);
        }

        /// <summary>
        /// The message given when the type of the document's pdnInspector field cannot be loaded.
        /// Every command that builds the analyzer document ends with it.
        /// </summary>
        private const string InspectorStop = "TypeLoadException: Could not load type of field 'PDNAnalyzer.DxpIntegration.PDNAServerDocument:pdnInspector'";

        [Fact]
        public void The_document_commands_reach_the_analyzer_document_whose_inspector_Mono_cannot_load()
        {
            // SwitchMeasurement carries a parameter after the equals sign, but the log names the
            // command without it. Split('=')[0] turns SwitchMeasurement=Index=1 into
            // SwitchMeasurement.
            var commands = new[] { "ManageNets", "AutorecognitionTopology", "SaveTemplateToFile", "LoadTemplateFromFile", "ExportToServer", "SwitchMeasurement=Index=1" };
            var (code, output) = Run(commands.Select(c => "PDNAnalyzerKeysight:" + c).ToArray());

            // All commands run in one host process. The run ends with code 3, and each command's
            // failure must appear in the log.
            Assert.Equal(3, code);
            foreach (var command in commands)
                Assert.Contains($"PDNAnalyzerKeysight:{command.Split('=')[0]}: failed: {InspectorStop}", output);
        }
    }

    /// <summary>
    /// The rules the analyzer's jobs rest on: templates saved and loaded through the document's
    /// serializers, the licence, and the violations' contours simplified by area.
    /// </summary>
    public class PDNAnalyzerRulesTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pdnanalyzer-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        [Fact]
        public void A_template_saved_zipped_is_read_back_into_another_document()
        {
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "Board.PdnConfig");
            // The helper with the serializers keyed by format, as the document's container registers them.
            var builder = new ContainerBuilder();
            // Both format serializers are registered under their keys, so the helper can reach
            // each one by its format.
            builder.RegisterType<PDNADocumentXmlSerializer_V2_0>().As<IPDNADocumentSerializer>().Keyed<IPDNADocumentSerializer>("V2.0");
            builder.RegisterType<PDNADocumentXmlSerializer_V2_1>().As<IPDNADocumentSerializer>().Keyed<IPDNADocumentSerializer>("V2.1");
            builder.RegisterType<PDNADocumentHelper>().As<IPDNADocumentHelper>();
            using (var container = builder.Build())
            {
                var helper = container.Resolve<IPDNADocumentHelper>();
                var document = NewDocument();
                // WorkTemperature is set by reflection on the concrete settings type. The check
                // before Read confirms that 85 differs from a new document's value.
                document.SimulationSettings.GetType().GetProperty("WorkTemperature").SetValue(document.SimulationSettings, 85.0);
                helper.Save(file, document, PDNADocumentFormat.Ver21Zipped);

                byte[] content = File.ReadAllBytes(file);
                // Zip archives begin with the bytes P and K, so this shows that Ver21Zipped wrote
                // an archive.
                Assert.Equal("PK", new string(new[] { (char)content[0], (char)content[1] }));
                var read = NewDocument();
                // The fresh document must not already hold 85, or the read-back check would pass
                // without Read doing anything.
                Assert.NotEqual(85.0, read.SimulationSettings.WorkTemperature);
                helper.Read(file, read);
                Assert.Equal(85.0, read.SimulationSettings.WorkTemperature);
            }
        }

        [Fact]
        public void A_layer_whose_colour_has_its_alpha_byte_set_is_read_back()
        {
            // The layer added below has the colour 0xFF00C000, whose top byte is set, so as a uint
            // it exceeds int.MaxValue. The round trip checks that the colour survives serializing
            // unchanged.
            var document = NewDocument();
            ((IList<ILayerDataModel>)document.GetType().GetProperty("Layers").GetValue(document)).Add(new LayerDataModel(1) { Name = "Top", Color = 0xFF00C000 });
            var serializer = new PDNADocumentXmlSerializer_V2_1();
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, document);
                // Rewinds the stream so Deserialize reads what Serialize just wrote.
                stream.Position = 0;
                var read = serializer.Deserialize(stream);
                Assert.Equal(0xFF00C000, Assert.Single(read.Layers).Color);
            }
        }

        /// <summary>
        /// Passing true lets Activator use a non-public parameterless constructor of the internal
        /// document type.
        /// </summary>
        private static IPDNADocument NewDocument() =>
            (IPDNADocument)Activator.CreateInstance(typeof(PDNADocumentHelper).Assembly.GetType("PDNAnalyzer.DataModel.PDNADocument"), true);

        [Fact]
        public void The_analyzer_is_not_licensed_unless_the_host_grants_its_technology_set()
        {
            // The simulation's precondition and the trial request ask this first; no stand-in grants it.
            Assert.False(new PDNARepository().IsLicenseExist());
        }

        /// <summary>
        /// An analytics monitor whose calls do nothing, registered so the simulation's tracking
        /// calls resolve and have no effect.
        /// </summary>
        private class NoAnalytics : PDNAnalyzer.Contracts.Services.IAnalyticsMonitor
        {
            public void TrackFeature(string feature) { }
            public void TrackFeatureStart(string feature) { }
            public void TrackFeatureStop(string feature) { }
            public void TrackFeatureCancel(string feature) { }
            public void TrackValue(string name, int value) { }
            public void TrackValueBoolean(string name, bool value) { }
        }

        [Fact]
        public void A_simulation_whose_simulator_throws_reports_failed()
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(new NoAnalytics()).As<PDNAnalyzer.Contracts.Services.IAnalyticsMonitor>();
            // Resolving the simulator throws, so the run fails at the point where it asks the
            // container for one.
            builder.Register<PDNA.Simulation.Contracts.IPDNASimulator>(c => throw new InvalidOperationException("simulator failed"));
            // A host without a workspace: the run's log has no messages panel to go to.
            DXP.GlobalVars.Client = Melnotro.Tests.GalroZo.HostObject.Of<RT_ClientServerInterface.IClient>(new Dictionary<string, Func<object[], object>> { ["GetDXPWorkspace"] = _ => null });
            // The global client is set back to null in finally, so later tests do not see this
            // host object even when an assertion throws.
            try
            {
                using (var container = builder.Build())
                {
                    var repository = new PDNARepository();
                    var document = NewDocument();
                    typeof(PDNARepository).GetMethod("Initialize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(repository, new object[] { document, container, null });

                    // The optional arguments are null and there is no cancellation. The call
                    // returns a status, so the simulator's exception must come back as Failed
                    // instead of being thrown.
                    var status = repository.RunSimulationAsync(document, null, null, null, System.Threading.CancellationToken.None).GetAwaiter().GetResult();

                    Assert.Equal(SimulationResultStatus.Failed, status);
                }
            }
            finally
            {
                DXP.GlobalVars.Client = null;
            }
        }

        /// <summary>
        /// The corners of an axis-aligned square of side size, listed round from (x, y). Its area
        /// is size squared.
        /// </summary>
        private static List<IntPoint> Square(long x, long y, long size) => new List<IntPoint>
        {
            new IntPoint(x, y), new IntPoint(x + size, y), new IntPoint(x + size, y + size), new IntPoint(x, y + size),
        };

        [Fact]
        public void Contours_simplified_by_area_drop_the_paths_smaller_than_it()
        {
            // The areas are 1000 x 1000 = 1,000,000 and 100 x 100 = 10,000, one on each side of
            // the 100,000 limit.
            var contours = new MeshContours(new List<List<IntPoint>> { Square(0, 0, 1000), Square(5000, 0, 100) }, null);

            var simplified = contours.GetSimplifiedContours(minArea: 100_000);

            var kept = Assert.Single(simplified.ContourPaths);
            // The shoelace formula: half the absolute sum of the cross products of each vertex
            // with the next, wrapping round with modulo Count. A result of 1,000,000 shows that
            // the kept path is the large square.
            Assert.Equal(1000L * 1000, Math.Abs(kept.Select((p, i) => p.X * kept[(i + 1) % kept.Count].Y - kept[(i + 1) % kept.Count].X * p.Y).Sum()) / 2);
        }
    }
}
