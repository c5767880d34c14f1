/*
 * Builds the containers a board's constraint document gets: the core services, the PCB services,
 * and a dialog provider that answers every prompt. The tests then drive the document through its
 * repository, undo manager and document command proxy. The constructor sets the client that the
 * module reaches through DXP.GlobalVars, and Dispose clears it and deletes the template file a
 * test may have written. Messages sent to that client and texts shown through the dialogs are
 * collected in two lists that the tests assert on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Infrastructure;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.Violations;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.Module.DataModels.Rules.HighSpeed;
using ConstraintsManager.Module.DataModels.Rules.Plane;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.Filters;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.ScopeExpressions;
using ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;
using Melnotro.Data.Dimensional;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.ConstraintsManagerModule2
{
    /// <summary>
    /// The jobs of a board's constraint document, through the objects its container makes as the
    /// module builds it for a board (the document's editor form, which Mono cannot load, comes
    /// before the module's commands reach them): a constraint set added and its rule edited through
    /// the repository, undone and redone through the undo manager that the module's Undo and Redo
    /// commands call; the document commands that the editor view model registers (its WPF base
    /// cannot be made under Mono), run through the document's command proxy: a constraint set saved
    /// to a template file and loaded into another board's document, the user's answers to the file
    /// and selection dialogs given; a bad value (a length whose minimum exceeds its maximum) reported
    /// by the rule's view model the editor shows and by Validate; the document sent to the vault.
    /// </summary>
    public class ConstraintDocumentJobsTests : IDisposable
    {
        /// <summary>
        /// Each test gets a new class instance and so its own file name. Dispose deletes the file,
        /// and File.Delete does nothing when the file was never written.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".CstrDot");
        /// <summary>
        /// Filled by UserAnswers with "info: " or "error: " texts, in the order they were shown.
        /// </summary>
        private readonly List<string> shown = new List<string>();
        /// <summary>
        /// Each SendMessage call is recorded as its first two arguments joined by a space, and the
        /// vault test splits that string.
        /// </summary>
        private readonly List<string> sent = new List<string>();

        public ConstraintDocumentJobsTests()
        {
            // Each entry maps a member name to the function that answers it. SendMessage records
            // and returns null, GetClientAPI returns an object with no members answered, and
            // ReadFeatureBoolean returns its second argument unchanged.
            DXP.GlobalVars.Client = HostObject.Of<RT_ClientServerInterface.IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["SendMessage"] = a => { sent.Add(a[0] + " " + a[1]); return null; },
                ["GetClientAPI"] = a => HostObject.Of<RT_ClientServerInterface.IClientAPI_Interface>(new Dictionary<string, Func<object[], object>>()),
                ["GetInternalOptions"] = a => HostObject.Of<RT_ClientServerInterface.IInternalOptions>(new Dictionary<string, Func<object[], object>>
                {
                    ["ReadFeatureBoolean"] = b => b[1],
                }),
            }, typeof(RT_ClientServerInterface.IProcessLauncher));
        }

        public void Dispose()
        {
            // Cleared so that no later test finds this test's client still set globally.
            DXP.GlobalVars.Client = null;
            File.Delete(file);
        }

        /// <summary>
        /// The user names the template file and takes every item the selection dialog lists; the
        /// messages shown are kept.
        /// </summary>
        private sealed class UserAnswers : IContainerServiceProvider
        {
            private readonly string file;
            private readonly List<string> shown;

            public UserAnswers(string file, List<string> shown)
            {
                this.file = file;
                this.shown = shown;
            }

            /// <summary>
            /// Save and open both accept the same file, so a save in one container and an open in
            /// another go through it. The selection answer flattens the items of every set type,
            /// which takes all of them.
            /// </summary>
            public void Register(object containerBuilder) =>
                ((ContainerBuilder)containerBuilder).RegisterInstance(HostObject.Of<IDialogsProvider>(new Dictionary<string, Func<object[], object>>
                {
                    ["ShowSaveDialog"] = a => new FileDialogResult(true, file),
                    ["ShowOpenDialog"] = a => new FileDialogResult(true, file),
                    ["SelectConstraintSetsForImportExport"] = a => ((IReadOnlyDictionary<ConstraintSetType, IReadOnlyList<IImportExportItem>>)a[0])
                        .Values.SelectMany(items => items).ToList(),
                    ["ShowInfo"] = a => { shown.Add("info: " + a[0]); return null; },
                    ["ShowError"] = a => { shown.Add("error: " + a[0]); return null; },
                })).As<IDialogsProvider>();
        }

        /// <summary>
        /// Each call makes a new, independent container, so two calls in one test act as two
        /// boards' documents. The providers are looked up by name in the module assembly, GetType
        /// throws if a name is wrong, and the true argument allows non-public constructors.
        /// </summary>
        private IContainer BoardDocumentContainer() =>
            global::ConstraintsManager.Module.Services.ContainerBuilderService.Build(
                new[] { "Services.ContainerServiceProvider", "PcbIntegrations.PcbContainerServiceProvider" }
                    .Select(name => (IContainerServiceProvider)Activator.CreateInstance(typeof(FilterEngine).Assembly.GetType("ConstraintsManager.Module." + name, true), true))
                    .Append(new UserAnswers(file, shown)).ToArray());

        /// <summary>The document's command proxy with the document commands the editor view model registers.</summary>
        private static ICommandProxyManagerService DocumentCommands(IContainer container)
        {
            // The DocumentCommands instance is needed only to register its commands into this
            // proxy, after which ExecuteCommand reaches them by name.
            var proxy = container.Resolve<ICommandProxyManagerService>();
            new global::ConstraintsManager.UI.ViewModels.DocumentCommands(container.Resolve<IConstraintDocument>(),
                container.Resolve<IViewModelBaseServices>(), container.Resolve<IDocumentSerializer>()).Register(proxy);
            return proxy;
        }

        /// <summary>
        /// Adds a physical set named Planes with a default polygon connect rule, then sets its SMD
        /// pad style to Direct in a second repository call. Outside a transaction these are two
        /// undo steps.
        /// </summary>
        private static IPhysicalConstraintSetData AddPlanesSet(IConstraintDocument document, IRepository repository)
        {
            var rule = new PolygonConnectStyleData();
            repository.PhysicalDomain.AddPhysicalConstraintSet(document,
                repository.PhysicalDomain.CreatePhysicalConstraintSet("Planes", new Dictionary<RuleType, IRuleData> { [rule.RuleType] = rule }));
            var set = document.PhysicalConstraintSets.Single();
            // The rule edited is the one read back from the document's set, not the local instance
            // passed in.
            var added = (IPolygonConnectStyleData)set.RulesByTypeMap[RuleType.PolygonConnectStyle];
            repository.Rules.PolygonConnectStyleTypeSetConnectStyle(added, added.SMDPad, PlaneConnectStyle.Direct);
            return set;
        }

        /// <summary>
        /// Single throws if the document holds no physical set or more than one.
        /// </summary>
        private static PlaneConnectStyle SmdPadStyle(IConstraintDocument document) =>
            ((IPolygonConnectStyleData)document.PhysicalConstraintSets.Single().RulesByTypeMap[RuleType.PolygonConnectStyle]).SMDPad.ConnectStyle;

        [Fact]
        public void A_constraint_set_added_and_edited_is_undone_and_redone_step_by_step()
        {
            using var container = BoardDocumentContainer();
            var document = container.Resolve<IConstraintDocument>();
            var undo = container.Resolve<IUndoManager>();
            AddPlanesSet(document, container.Resolve<IRepository>());

            // The first undo reverts only the edit, leaving the default style NoConnect.
            Assert.True(undo.DoUndo());
            Assert.Equal(PlaneConnectStyle.NoConnect, SmdPadStyle(document));
            Assert.True(undo.DoUndo());
            Assert.Empty(document.PhysicalConstraintSets);
            // Both steps are undone, so nothing is left to undo.
            Assert.False(undo.IsUndoEnabled());

            // Redo replays in the original order: the set with its default style first, then the
            // Direct edit.
            Assert.True(undo.DoRedo());
            Assert.Equal(PlaneConnectStyle.NoConnect, SmdPadStyle(document));
            Assert.True(undo.DoRedo());
            Assert.Equal(PlaneConnectStyle.Direct, SmdPadStyle(document));
            Assert.False(undo.IsRedoEnabled());
        }

        [Fact]
        public void Edits_inside_a_transaction_are_undone_as_one_step_that_the_undo_caption_names()
        {
            using var container = BoardDocumentContainer();
            var document = container.Resolve<IConstraintDocument>();
            var undo = container.Resolve<IUndoManager>();

            // The transaction groups both repository calls into one step that takes the context's
            // caption; the step closes when the using block disposes it.
            using (undo.StartTransaction(ModificationContext.Create("Add planes", DataDomain.Physical)))
            {
                AddPlanesSet(document, container.Resolve<IRepository>());
            }

            // A single DoUndo below removes both the set and its edit.
            Assert.Equal("Add planes", undo.UndoCommandCaption);
            Assert.True(undo.DoUndo());
            Assert.Empty(document.PhysicalConstraintSets);
            Assert.False(undo.IsUndoEnabled());
            // After the undo, the same caption moves to the redo side.
            Assert.Equal("Add planes", undo.RedoCommandCaption);
        }

        [Fact]
        public void A_constraint_set_saved_to_a_template_file_loads_into_another_boards_document()
        {
            using (var container = BoardDocumentContainer())
            {
                var document = container.Resolve<IConstraintDocument>();
                AddPlanesSet(document, container.Resolve<IRepository>());

                // The first container is disposed after the save, so only the file on disk carries
                // the set to the other document.
                DocumentCommands(container).ExecuteCommand("SaveToFile");
            }

            using var other = BoardDocumentContainer();
            var otherDocument = other.Resolve<IConstraintDocument>();
            // OpenFromFile reads the same path through ShowOpenDialog and imports every listed
            // item.
            DocumentCommands(other).ExecuteCommand("OpenFromFile");

            Assert.Equal("Planes", otherDocument.PhysicalConstraintSets.Single().Name);
            // Direct rather than the default NoConnect shows that the edit made it through the
            // file.
            Assert.Equal(PlaneConnectStyle.Direct, SmdPadStyle(otherDocument));
        }

        [Fact]
        public void An_electrical_set_stored_as_text_reads_back_with_the_rule_after_its_routing_layers()
        {
            using var container = BoardDocumentContainer();
            var domain = container.Resolve<IRepository>().ElectricalDomain;
            // The routing-layers rule is listed ahead of the topology rule, and the topology's
            // Horizontal value must still come back after the text round trip.
            var set = domain.CreateElectricalNetsConstraintSet("Bus", new Dictionary<RuleType, IRuleData>
            {
                [RuleType.RoutingLayers] = new RoutingLayersData(),
                [RuleType.RoutingTopology] = new RoutingTopologyData { Topology = RoutingTopologyType.Horizontal },
            });

            var read = domain.GetElectricalNetsConstraintSetFromString(domain.GetElectricalNetsConstraintSetAsString(set));

            Assert.Equal(RoutingTopologyType.Horizontal, ((IRoutingTopologyData)read.RulesByTypeMap[RuleType.RoutingTopology]).Topology);
        }

        /// <summary>
        /// A violation that is not waived, the only kind the checker below reports.
        /// </summary>
        private sealed class Violation : IViolationResult
        {
            public string Description => "too close";
            public bool IsWaived => false;
        }

        [Fact]
        public void A_constraint_checked_again_after_a_full_check_lists_its_violations_once()
        {
            // Id 7 is the key of the checker's result map, which ties the found violation to this
            // rule.
            var rule = new LengthData { InstanceUniqueId = 7 };
            var found = new Dictionary<uint, IReadOnlyList<IViolationResult>> { [7] = new IViolationResult[] { new Violation() } };
            // The same map is returned on every call, for the full check and for the single
            // constraint alike.
            var checker = HostObject.Of<IViolationCheckerService>(new Dictionary<string, Func<object[], object>> { ["GetViolations"] = a => found });
            var constraint = HostObject.Of<IConstraintData>(new Dictionary<string, Func<object[], object>> { ["get_Rules"] = a => new IRuleData[] { rule } });
            // The constructor gets null as its first argument and the checker as its second.
            var service = (IViolationService)Activator.CreateInstance(
                typeof(FilterEngine).Assembly.GetType("ConstraintsManager.Module.Services.ViolationService", true), null, checker);

            service.RunViolationCheck();
            // Both checks report the same violation for id 7; the single entry shows that the
            // second check replaced it rather than adding a copy.
            service.RunViolationCheck(constraint);

            Assert.Single(service.GetViolations());
        }

        [Fact]
        public void A_length_rule_whose_minimum_exceeds_its_maximum_is_reported_invalid_by_its_view_and_Validate_until_mended()
        {
            using var container = BoardDocumentContainer();
            // Starts valid, with a minimum of 5 mil under a maximum of 10 mil; the error text must
            // name Bus.
            var rule = new LengthData { Name = "Bus", Minimum = 5 * Length.Mil, Maximum = 10 * Length.Mil };
            container.Resolve<IRepository>().Rules.AddRule(container.Resolve<IConstraintDocument>(), rule);
            var commands = DocumentCommands(container);
            // Built by the same factory the editor uses, and cast to read its validation flag.
            var view = (ISupportValidationViewModel)container.Resolve<IRuleViewModelFactory>().Construct(rule);
            // Sets a bound property by reflection, as a binding would, without naming the concrete
            // view model type.
            void Edit(string bound, LengthValue value) => view.GetType().GetProperty(bound).SetValue(view, value);

            Assert.False(view.HasValidationError);
            // A minimum of 20 against a maximum of 10 makes the view report an error.
            Edit("Minimum", 20 * Length.Mil);
            Assert.True(view.HasValidationError);
            // The invalid value is still written through to the rule at once: 20 mil, equal to six
            // decimal places.
            Assert.Equal(20, rule.Minimum.ConvertTo(LengthUnit.Mil).Value, 6);
            // This Validate runs while the minimum exceeds the maximum, so it shows the error.
            commands.ExecuteCommand("Validate");
            // With 20 under 30 the rule is valid again, so the next Validate shows info.
            Edit("Maximum", 30 * Length.Mil);
            Assert.False(view.HasValidationError);
            commands.ExecuteCommand("Validate");

            // Exactly two texts: the edits show no dialogs, only the two Validate runs do.
            Assert.Equal(2, shown.Count);
            Assert.StartsWith("error: ", shown[0]);
            Assert.Contains(" Bus", shown[0]);
            Assert.StartsWith("info: ", shown[1]);
        }

        [Fact]
        public void Cross_probing_a_Not_Same_query_leaves_the_rule_and_the_undo_history_as_they_were()
        {
            using var container = BoardDocumentContainer();
            var document = container.Resolve<IConstraintDocument>();
            // The second scope holds the "Not Same" text, which the cross-probe must leave as it
            // is.
            var rule = new LengthData { ScopeExpressionValue = "InNet('GND')", ScopeExpression2Value = "Not Same" };
            container.Resolve<IRepository>().Rules.AddRule(document, rule);
            var undo = container.Resolve<IUndoManager>();
            // Reset drops the add step, so any undo entry after this could only come from the
            // cross-probe.
            undo.Reset();

            new RuleScopeExpressionViewModel(RuleScopeExpressionViewModel.ScopeExpression2Key, rule,
                container.Resolve<IViewModelBaseServices>(), document, null).CrossProbeCommand.Execute(null);

            Assert.Equal("Not Same", rule.ScopeExpression2Value);
            // The cross-probe recorded no undo step.
            Assert.False(undo.IsUndoEnabled());
        }

        [Fact]
        public void A_document_saved_to_the_vault_is_sent_as_its_file_with_its_constraint_sets()
        {
            using var container = BoardDocumentContainer();
            var document = container.Resolve<IConstraintDocument>();
            // Set by reflection on the concrete document; this name becomes the name of the file
            // that is sent.
            document.GetType().GetProperty("DocumentFileName").SetValue(document, "Board.CstrPcbDoc");
            AddPlanesSet(document, container.Resolve<IRepository>());

            DocumentCommands(container).ExecuteCommand("SaveToVault");

            // The vault command sends exactly one message.
            var message = Assert.Single(sent);
            Assert.StartsWith("WorkspaceManager:SendToVault FileName=", message);
            Assert.EndsWith("|ObjectKind=NewAnything|CreateNewItem=True", message);
            // Splitting on '=' and '|' leaves the path as the second piece, provided the path
            // itself holds neither character.
            var path = message.Split('=', '|')[1];
            Assert.Equal("Board.CstrPcbDoc", Path.GetFileName(path));
            // The sent file is read back with the container's serializer to show it holds the
            // document's Planes set.
            using (var stream = File.OpenRead(path))
            {
                Assert.Equal("Planes", container.Resolve<IDocumentSerializer>().Deserialize(stream).PhysicalConstraintSets.Single().Name);
            }

            // The file's whole directory is removed, recursively, after the check.
            Directory.Delete(Path.GetDirectoryName(path), true);
        }
    }
}
