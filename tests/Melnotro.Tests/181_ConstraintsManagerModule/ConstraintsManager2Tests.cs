/*
 * Exercises the module in two ways. As a plugin copied into a temp directory and run through
 * HostRun with a small board file, success means a given exit code and a TypeLoadException at the
 * editor form. In process, its filter engine, scope parser, cross-probe check, XML serializer and
 * containers are reached directly, several of them looked up by name with non-public constructors
 * allowed. Dispose removes the temp directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Module.DataModels.ConstraintSets;
using ConstraintsManager.Module.DataModels.Rules.Plane;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.Filters;
using ConstraintsManager.Module.Parsers;
using ConstraintsManager.Module.PcbIntegrations;
using ConstraintsManager.Module.PcbIntegrations.Repository.Parts;
using ConstraintsManager.Module.Repositories.Parts;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.ConstraintsManagerModule2
{
    /// <summary>
    /// Part 181, the Constraints Manager's module "ConstraintsManager2": started by the host stand-in
    /// it ties its constraint documents to boards and projects, and opening the manager in a board's
    /// view builds the board's constraint document on the stand-in's PCB server up to its editor form
    /// (WinForms' WPF host, which Mono lacks), so the containers a board's and a schematic project's documents are built on
    /// are built here (up to the repository: the tabs' view models need WPF); the clearance matrix's
    /// scope filter; a constraint set's rules through the serializer, whose writers and readers know
    /// the rules by their kinds.
    /// </summary>
    public class ConstraintsManager2Tests : IDisposable
    {
        /// <summary>
        /// Dispose deletes this directory only when a test created it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cm2-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        [Fact]
        public void Opening_the_manager_in_a_board_view_builds_the_boards_constraint_document()
        {
            string plugin = HostRun.CopyPlugin("ConstraintsManager.Module.dll", dir);
            string board = Path.Combine(dir, "Board.PcbDoc");
            // A board file with one net and one track on that net.
            File.WriteAllLines(board, new[] { "net GND", "track GND 0 0 100 0 10" });

            var (code, output) = HostRun.Run("--document", board, plugin, "ConstraintsManager2:OpenPcbConstraintsManager");

            // The startup lines show the module registered under its name and the two document
            // kinds it pairs with boards and PCB projects.
            Assert.Contains("as module ConstraintsManager2", output);
            Assert.Contains("workspace keeps .cstrpcbdoc files with PCB documents", output);
            Assert.Contains("workspace keeps .cstrschdoc files with PCBPROJECT documents", output);
            // Assert.True takes the whole output as its failure message, so a wrong exit code
            // shows what the run printed.
            Assert.True(code == 3, output);
            Assert.Contains("ConstraintsManager2:OpenPcbConstraintsManager: failed: TypeLoadException: Could not load type of field 'Melnotro.ConstraintsManager.Module.DxpIntegration.ConstraintsDocumentEditorForm:WpfHost'", output);
        }

        // A board's constraints document named on the command line is made by the module's document factory
        // for its board, which the host opens first.
        [Fact]
        public void A_boards_constraints_document_opens_in_the_module_for_its_board()
        {
            string plugin = HostRun.CopyPlugin("ConstraintsManager.Module.dll", dir);
            string board = Path.Combine(dir, "Board.PcbDoc");
            File.WriteAllLines(board, new[] { "net GND", "track GND 0 0 100 0 10" });

            // No command is given, so the document path alone drives the run.
            var (code, output) = HostRun.Run("--document", board + ".CstrPcbDoc", plugin);

            Assert.Contains("Host: opened PCB document " + board, output);
            // Code 2 with the same TypeLoadException marks the document failing to open, not a
            // command failing.
            Assert.True(code == 2, output);
            Assert.Contains("could not be opened: TypeLoadException: Could not load type of field 'Melnotro.ConstraintsManager.Module.DxpIntegration.ConstraintsDocumentEditorForm:WpfHost'", output);
        }

        [Fact]
        public void The_scope_filter_keeps_matching_scopes_null_keeps_all_blank_or_bad_keeps_none()
        {
            // Two net scopes, of which only GND matches the filter below.
            var scopes = new IScopeData[]
            {
                new ScopeData(ScopeType.Net, "1", "GND", false),
                new ScopeData(ScopeType.Net, "2", "CLK_P", false),
            };
            var engine = new FilterEngine();

            Assert.Equal(new[] { "GND" }, engine.Match(scopes, "[Scope] = 'GND'").Select(s => s.Name));
            // A null filter keeps every scope, while a blank or incomplete expression keeps none
            // instead of throwing.
            Assert.Equal(2, engine.Match(scopes, null).Count());
            Assert.Empty(engine.Match(scopes, " "));
            Assert.Empty(engine.Match(scopes, "[Scope] = "));
        }

        [Fact]
        public void A_scope_on_a_named_layer_parses_into_its_net_and_layer()
        {
            // The parser is made through its non-public constructor, and ParseScopeExpression is
            // invoked by name.
            var parser = Activator.CreateInstance(typeof(FilterEngine).Assembly.GetType("ConstraintsManager.Module.Parsers.ScopeGroupExpressionParser", true), true);

            var result = (ScopeParsingResult[])parser.GetType().GetMethod("ParseScopeExpression").Invoke(parser, new object[] { "InNet('GND') And ExistsOnLayer('L1')" });

            // The And of a net and a layer gives one result: the net becomes the scope group, and
            // the layer becomes a part of kind Layer.
            var scope = Assert.Single(result);
            Assert.Equal("GND", scope.ScopeGroup.Name);
            Assert.Equal(new[] { "Layer=L1" }, scope.ScopeParts.Select(p => p.Kind + "=" + p.Name));
        }

        [Fact]
        public void Cross_probing_a_net_class_the_document_lacks_leaves_the_expression_to_the_board()
        {
            // A document made empty through its non-public constructor, so it holds no net
            // classes.
            var document = Activator.CreateInstance(typeof(FilterEngine).Assembly.GetType("ConstraintsManager.Module.DataModels.ConstraintsDocument", true), true);
            // Kept in an array so that any value the method writes back into its third argument
            // shows up in args[2].
            var args = new object[] { "PWR", document, "InNetClass('PWR')" };

            typeof(PcbCrossProbeRepository).GetMethod("CheckNetClass", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

            Assert.Equal("InNetClass('PWR')", args[2]);
        }

        [Fact]
        public void A_physical_constraint_set_reads_back_with_its_polygon_connect_rule()
        {
            // The serializer gets a board information repository whose data provider answers
            // GetBoardProvider with a PCB board provider; its other four constructor arguments are
            // null.
            var serializer = (IDocumentSerializer)Activator.CreateInstance(
                typeof(FilterEngine).Assembly.GetType("ConstraintsManager.Module.Serialization.ConstraintDocumentXmlSerializer", true),
                new object[] { new BoardInformationRepository(HostObject.Of<IDataProviderRepository>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetBoardProvider"] = a => new PcbBoardProvider(),
                })), null, null, null, null });
            var set = new PhysicalConstraintSetData { Name = "Planes" };
            // Advanced is set and the SMD pad style is changed from its default, so the read-back
            // proves both were written rather than defaulted.
            var rule = new PolygonConnectStyleData { Advanced = true };
            ((PolygonConnectStyleByTypeData)rule.SMDPad).ConnectStyle = PlaneConnectStyle.Direct;
            // Added through the concrete set's map; the set that is read back is checked through
            // the interface's map.
            set.RuleByTypeMap.Add(rule.RuleType, rule);
            using var stream = new MemoryStream();

            serializer.Serialize(stream, set);
            // Rewound so that deserialization starts at the beginning of what was just written.
            stream.Position = 0;
            var read = serializer.DeserializePhysicalConstraintSet(stream);

            Assert.Equal("Planes", read.Name);
            var readRule = Assert.IsAssignableFrom<IPolygonConnectStyleData>(read.RulesByTypeMap[RuleType.PolygonConnectStyle]);
            Assert.True(readRule.Advanced);
            Assert.Equal(PlaneConnectStyle.Direct, readRule.SMDPad.ConnectStyle);
        }
    
        [Theory]
        [InlineData("PcbIntegrations.PcbContainerServiceProvider", "PcbDataProviderRepository", false)]
        [InlineData("SchIntegrations.SchContainerServiceProvider", "SchDataProviderRepository", true)]
        public void A_documents_container_builds_its_repository(string provider, string dataProvider, bool importsDirectives)
        {
            // GetAnalyticsMonitor answers null and ReadFeatureBoolean returns its second argument;
            // the finally block clears this global client again.
            DXP.GlobalVars.Client = HostObject.Of<RT_ClientServerInterface.IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientAPI"] = a => HostObject.Of<RT_ClientServerInterface.IClientAPI_Interface>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetAnalyticsMonitor"] = b => null,
                }),
                ["GetInternalOptions"] = a => HostObject.Of<RT_ClientServerInterface.IInternalOptions>(new Dictionary<string, Func<object[], object>>
                {
                    ["ReadFeatureBoolean"] = b => b[1],
                }),
            });
            // The finally block clears the client even when building, resolving or an assertion
            // throws.
            try
            {
                var module = typeof(FilterEngine).Assembly;
                // The core services and the provider under test, PCB or schematic, are built into
                // one container.
                var providers = new[] { "Services.ContainerServiceProvider", provider }
                    .Select(name => (global::ConstraintsManager.Contracts.Services.IContainerServiceProvider)Activator.CreateInstance(module.GetType("ConstraintsManager.Module." + name, true), true)).ToArray();
                using var container = global::ConstraintsManager.Module.Services.ContainerBuilderService.Build(providers);

                var repository = Autofac.ResolutionExtensions.Resolve<global::ConstraintsManager.Contracts.Repositories.IRepository>(container);

                // The data provider's concrete type shows which integration filled the repository,
                // and only the schematic one supports import from directives.
                Assert.Equal(dataProvider, repository.DataProvider.GetType().Name);
                Assert.Equal(importsDirectives, repository.FeatureSupportInfoProvider.SupportsImportFromDirectives());
                Assert.NotNull(repository.Scopes);
                Assert.NotNull(repository.CrossProbe);
            }
            finally
            {
                DXP.GlobalVars.Client = null;
            }
        }
    }
}
