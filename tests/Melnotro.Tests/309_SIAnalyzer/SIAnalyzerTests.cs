/*
 * Drives the analyzer plugin through HostRun and checks exit codes and output text. It also
 * reaches the analyzer's internal types through the extern-aliased assembly, by name and
 * reflection. With these it builds a two-line solver result and reads it as a delay graph, reads
 * saved documents back through the repository's JSON converters, and checks a losses result and a
 * net class's specifications. The host tests each own a temporary folder that Dispose removes; the
 * other classes hold no state.
 */
extern alias sianalyzer;

using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Melnotro.Tests.HostTests;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.Contracts.Exceptions;
using SIAnalyzer.Engine.Keysight.DataModel;
using SIAnalyzer.Engine.Keysight.SectionKeys;
using Xunit;
using SIAnalyzerServerModule = sianalyzer::SIAnalyzer.SIAnalyzerServerModule;

namespace Melnotro.Tests.SIAnalyzerKeysight
{
    /// <summary>
    /// Part 309 (module SIAnalyzerKeysight) on the host stand-in: its commands run up to where Mono
    /// stops them (the error box is WPF's, the analyzer's document holds a WPF panel).
    /// </summary>
    public class SIAnalyzerHostTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own folder under the
        /// temp path.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sianalyzer-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // The check lets Dispose finish when no folder was made, because Delete throws on a
            // missing folder.
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// Every call copies the plugin into the folder again. It then passes the folder as
        /// --library ahead of the plugin path, followed by the command's own arguments.
        /// </summary>
        private (int Code, string Output) Run(params string[] args)
        {
            string plugin = HostRun.CopyPlugin("SIAnalyzerKeysight.dll", dir);
            return HostRun.Run(new[] { "--library", dir, plugin }.Concat(args).ToArray());
        }

        /// <summary>
        /// The failure text a command produces once it reaches the analyzer document, whose panel
        /// field type cannot be loaded.
        /// </summary>
        private const string PanelStop = "TypeLoadException: Could not load type of field 'SIAnalyzer.DxpIntegration.SIAServerDocument:siaPanelView'";

        [Fact]
        public void CreateNewSIAnalyzerDocument_without_a_project_stops_at_its_error_box()
        {
            var (code, output) = Run("SIAnalyzerKeysight:CreateNewSIAnalyzerDocument");

            // Exit code 3 goes with a "failed" line in the output, and 0 goes with "done".
            Assert.Equal(3, code);
            Assert.Contains("Host: loaded", output);
            Assert.Contains("Melnotro.Controls.Wpf.MessageBox:Show", output);
            Assert.Contains("SIAnalyzerKeysight:CreateNewSIAnalyzerDocument: failed", output);
        }

        [Fact]
        public void OpenSIAnalyzerDocument_opens_nothing_without_a_board_and_reaches_the_analyzer_document_of_one()
        {
            var (code, output) = Run("SIAnalyzerKeysight:OpenSIAnalyzerDocument");
            Assert.Equal(0, code);
            Assert.Contains("Host: SIAnalyzerKeysight:OpenSIAnalyzerDocument: done", output);

            string board = Path.Combine(dir, "Board.PcbDoc");
            // A board with one net and one track gives the command a document to open. That moves
            // it past the no-board case, and it then stops at the panel.
            File.WriteAllText(board, "net CLK\ntrack CLK 0 0 1000 0 8\n");
            (code, output) = Run("--document", board, "SIAnalyzerKeysight:OpenSIAnalyzerDocument");
            Assert.Equal(3, code);
            Assert.Contains("SIAnalyzerKeysight:OpenSIAnalyzerDocument: failed: " + PanelStop, output);
        }

        [Fact]
        public void ManageNets_reaches_the_analyzer_document_whose_panel_Mono_cannot_load()
        {
            var (code, output) = Run("SIAnalyzerKeysight:ManageNets");

            Assert.Equal(3, code);
            Assert.Contains("SIAnalyzerKeysight:ManageNets: failed: " + PanelStop, output);
        }
    }

    /// <summary>
    /// The solver's result as a graph, which the delays of a net rest on: two pins joined by two lines
    /// in a row (each of 10 mm, L 250 nH/m, C 100 pF/m: 50 ps each).
    /// </summary>
    public class SIAnalyzerResultGraphTests
    {
        private static readonly Assembly Analyzer = typeof(SIAnalyzerServerModule).Assembly;

        /// <summary>
        /// Each 10 mm line delays 0.01 × √(2.5e-7 × 1e-10) = 0.01 × 5e-9 = 5e-11 s. With loop set,
        /// a third line runs from the first node to the last, which gives the pins two routes.
        /// </summary>
        private static SimulationResult Result(bool loop)
        {
            string line = "{'lineSectionModel':{'length':0.01,'layerName':'Top','vertices':[]},'lineSectionResult':{'l':2.5e-7,'c':1e-10}}";
            string pin = "{'layerName':'Top','name':'U#.1','point':{'x':0,'y':0}}";
            // A node lists the terminals it joins as (index within that element's section list,
            // terminal number, element type).
            string Node(params (int Pos, int Term, int Type)[] c) => "{'nodeConnections':[" + string.Join(",", c.Select(x => $"{{'pos':{x.Pos},'termNum':{x.Term},'type':{x.Type}}}")) + "]}";
            const int Line = (int)ElementType.LineSection, Pin = (int)ElementType.PinSection;
            var nodes = new[]
            {
                Node((0, 0, Pin), (0, 0, Line)),
                Node((0, 1, Line), (1, 0, Line)),
                Node((1, 1, Line), (1, 0, Pin)),
            };
            if (loop)
            {
                nodes[0] = Node((0, 0, Pin), (0, 0, Line), (2, 0, Line));
                nodes[2] = Node((1, 1, Line), (1, 0, Pin), (2, 1, Line));
            }
            string json = "{'coupledLineSections':[],'lineSections':[" + string.Join(",", Enumerable.Repeat(line, loop ? 3 : 2)) + "],'lineSections2':[]," +
                "'nodes':[" + string.Join(",", nodes) + "],'pinSections':[" + pin.Replace("#", "1") + "," + pin.Replace("#", "2") + "]," +
                "'pinSections2':[],'viaSections':[],'viaSections2':[],'netName':'CLK'}";
            // Single quotes keep the text readable here; they are swapped for double quotes to
            // make it valid JSON before Newtonsoft reads it.
            return JsonConvert.DeserializeObject<SimulationResult>(json.Replace('\'', '"'));
        }

        /// <summary>
        /// The constructor may be non-public, so non-public flags are used. Anything it throws
        /// reaches the caller wrapped in a TargetInvocationException.
        /// </summary>
        private static object Processor(SimulationResult result) =>
            Activator.CreateInstance(Analyzer.GetType("SIAnalyzer.DataModel.SimulationResultsProcessing.SimulationResultsNodeGraphProcessor2", true),
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { result }, null);

        [Fact]
        public void Delays_accumulate_from_the_source_pin_along_the_path_between_the_pins()
        {
            var result = Result(false);
            var processor = Processor(result);
            var delayType = Analyzer.GetType("SIAnalyzer.DataModel.SimulationResultsProcessing.DelayResult", true);
            // DelayResult is internal, so the dictionary type is built at run time. It gets one
            // entry per line section, each made from the line and the result.
            var delays = (IDictionary)Activator.CreateInstance(typeof(System.Collections.Generic.Dictionary<,>).MakeGenericType(typeof(IResultSectionKey), delayType));
            foreach (var line in result.LineSections)
                delays.Add(new ResultSectionKeyBase(line, result), Activator.CreateInstance(delayType, line, result));

            // Pin 0 is the only source pin. The call fills the passed delays as well as the
            // processor's load-pin delays.
            processor.GetType().GetMethod("CalculateAccumulatedDelay").Invoke(processor, new object[] { new[] { result.PinSections[0] }, delays });

            var loads = (IDictionary)processor.GetType().GetProperty("LoadPinsDelays").GetValue(processor);
            // Pin 1 is reached after both lines: 5e-11 + 5e-11 = 1e-10 s.
            Assert.Equal(1e-10, (double)loads[result.PinSections[1]], 15);
            var second = delays[new ResultSectionKeyBase(result.LineSections[1], result)];
            Assert.Equal(5e-11, (double)delayType.GetProperty("StartDelaySec").GetValue(second), 15);
            var path = ((System.Collections.Generic.IEnumerable<IResultSectionKey>)processor.GetType().GetMethod("GetSectionsBetweenPinsReversedOrder")
                .Invoke(processor, new object[] { result.PinSections[0], result.PinSections[1] })).ToList();
            Assert.Equal(new[] { (ElementType.PinSection, 1), (ElementType.LineSection, 1), (ElementType.LineSection, 0), (ElementType.PinSection, 0) },
                path.Select(k => (k.ElementType, k.ElementIndex)));
        }

        [Fact]
        public void A_net_whose_lines_close_a_loop_has_no_result()
        {
            var error = Assert.Throws<TargetInvocationException>(() => Processor(Result(true)));

            Assert.IsType<NetContainsLoopsException>(error.InnerException);
        }
    }

    /// <summary>
    /// A saved document, written without type names, is read back with the repository's converters:
    /// what it keeps under an interface comes back as the kind it was saved from.
    /// </summary>
    public class SIAnalyzerDocumentReadingTests
    {
        private static readonly Assembly Analyzer = typeof(SIAnalyzerServerModule).Assembly;

        /// <summary>
        /// Saves with Newtonsoft's defaults, which write no type names, and reads back with a
        /// serializer that holds only the named converters. Each converter is made with a single
        /// true argument. Without a converter, an interface-typed target cannot be built.
        /// </summary>
        private static T ReadBack<T>(object saved, params string[] converters)
        {
            var serializer = new JsonSerializer();
            foreach (var converter in converters)
                serializer.Converters.Add((JsonConverter)Activator.CreateInstance(Analyzer.GetType("SIAnalyzer.Serialization." + converter, true), true));
            using (var reader = new JsonTextReader(new StringReader(JsonConvert.SerializeObject(saved))))
                return serializer.Deserialize<T>(reader);
        }

        [Fact]
        public void Section_keys_and_probes_come_back_as_their_kinds()
        {
            var id = Guid.NewGuid();
            var keys = new IResultSectionKey[]
            {
                new ResultSectionKeyBase(ElementType.PinSection, 2, id),
                new ResultSectionKeyCoupled(ElementType.CoupledLineSection, 1, id, true),
                new ResultSectionKeyViaSub(ElementType.ViaSection, 0, id, 3),
            };
            var read = ReadBack<System.Collections.Generic.List<IResultSectionKey>>(keys, "ResultSectionKeyConverter");
            Assert.Equal(keys.Select(k => k.GetType()), read.Select(k => k.GetType()));
            // Element-wise equality: the keys read back must equal the saved ones, not just share
            // their types.
            Assert.Equal(keys, read);

            var single = Analyzer.GetType("SIAnalyzer.DataModel.Objects.SingleProbe", true);
            var diff = Analyzer.GetType("SIAnalyzer.DataModel.Objects.DiffProbe", true);
            var probes = new[]
            {
                (IProbe)Activator.CreateInstance(single, HeatMapType.Impedance, 50.0, 10, 20, 1u, false, "p1"),
                (IProbe)Activator.CreateInstance(diff, HeatMapType.Delay, 1e-10, 10, 20, 30, 40, 1u, 32u, false, true, "p2"),
            };
            var probesRead = ReadBack<System.Collections.Generic.List<IProbe>>(probes, "ProbeJsonConverter");
            Assert.Equal(new[] { single, diff }, probesRead.Select(p => p.GetType()));
            Assert.Equal(new[] { ("p1", 50.0), ("p2", 1e-10) }, probesRead.Select(p => (p.Id, p.Value)));
        }
    }

    /// <summary>
    /// The analyzer's data on plain input: a losses curve checked against its limit, a class's
    /// specifications read back.
    /// </summary>
    public class SIAnalyzerDataModelTests
    {
        private static readonly Assembly Analyzer = typeof(SIAnalyzerServerModule).Assembly;
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Acts both as the result and as the specification the check reads. The points and
        /// boundaries are set per test and the rest is fixed; Clone returns the same instance.
        /// </summary>
        private sealed class Losses : ILossesResult, ILossesSpecificationDataModel
        {
            public string NetId => "N1";
            public string DiffPairNetId => null;
            public string DisplayName => "N1";
            public System.Collections.Generic.IReadOnlyList<LossesResultPoint> ChartPoints { get; set; }
            public bool ShowMaxMagnitude => false;
            public bool AllowableLossByLowerBoundary => true;
            public double AllowableLoss => -5;
            public double TargetFrequency => 3;
            public double TargetFrequencyHz => 3e9;
            public System.Collections.Generic.IReadOnlyList<LossesBoundary> Boundaries { get; set; }
            public ILossesSpecificationDataModel Clone() => this;
        }

        [Fact]
        public void A_curve_under_a_lower_limit_at_its_first_point_is_a_violation()
        {
            // The single boundary is a lower limit of −5 from 0 to 3. Only the first point, at
            // −10, falls below it, with deviation −10 − (−5) = −5; the points at −1 lie above it.
            var losses = new Losses
            {
                ChartPoints = new[] { new LossesResultPoint(1e9, -10), new LossesResultPoint(2e9, -1), new LossesResultPoint(3e9, -1) },
                Boundaries = new[] { new LossesBoundary(0, 3, -5, -5, true) },
            };

            // The same object is passed in as both the result and its specification.
            var result = (ILossesCheckedResult)Activator.CreateInstance(Analyzer.GetType("SIAnalyzer.DataModel.Objects.LossesCheckedResult", true),
                Any, null, new object[] { losses, losses }, null);

            Assert.Equal((1e9, -5.0), (result.MostDeviatedLossesViolation?.FrequencyHz, result.MostDeviatedLossesViolation?.Deviation));
        }

        [Fact]
        public void A_class_saved_with_library_and_custom_specifications_keeps_both()
        {
            // Builds a specification of the given type through the nested builder type ('+' names
            // a nested type), with the name passed to Build.
            object Spec(SIAnalyzer.Contracts.DataModel.Enums.SpecType type, string name)
            {
                var builder = Activator.CreateInstance(Analyzer.GetType("SIAnalyzer.DataModel.Objects.SimSpecificationDataModel+SimSpecificationDataModelBuilder", true), type);
                return builder.GetType().GetMethod("Build").Invoke(builder, new object[] { name });
            }
            var custom = Spec(SIAnalyzer.Contracts.DataModel.Enums.SpecType.Custom, "Own");
            // Activator binds the constructor by argument types, so the custom specification and
            // the empty wrapper list go into arrays of their exact runtime element types.
            var customs = Array.CreateInstance(custom.GetType(), 1);
            customs.SetValue(custom, 0);
            var classType = Analyzer.GetType("SIAnalyzer.DataModel.Objects.NetworkClassDataModel", true);
            var wrappers = Array.CreateInstance(Analyzer.GetType("SIAnalyzer.DataModel.Objects.NetConstraintsWrapperDataModel", true), 0);
            // The class names "Library" as a library specification and carries "Own" as its custom
            // one.
            var netClass = (INetworkClassDataModel)Activator.CreateInstance(classType, "C1", "C1", false, wrappers,
                SIAnalyzer.Contracts.DataModel.Enums.NetElementType.NetClassElement, new[] { "Library" }, customs, true, null, null);

            // LoadData looks the library name up in the dictionary. The assertion expects the
            // custom specification first and the loaded one after it.
            classType.GetMethod("LoadData").Invoke(netClass, new object[] { new System.Collections.Generic.Dictionary<string, ISimSpecificationDataModel>
                { ["Library"] = (ISimSpecificationDataModel)Spec(SIAnalyzer.Contracts.DataModel.Enums.SpecType.User, "Library") } });

            Assert.Equal(new[] { "Own", "Library" }, netClass.AssignedSpecifications.Select(s => s.Name));
        }
    }
}
