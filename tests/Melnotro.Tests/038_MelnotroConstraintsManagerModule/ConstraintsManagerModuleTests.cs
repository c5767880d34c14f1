/*
 * Exercises the constraints manager's PCB side. It covers template export, the mapper between rule
 * data and board rules, default clearance values, saving a document onto a board, class creation,
 * and what happens when the host program loads the plug-in without WPF. Board, server, rule and
 * client interfaces are built by HostObject from dictionaries keyed by member name. Tests that set
 * DXP.GlobalVars.Client clear it in a finally block, because that static outlives the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.Document;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Module.PcbIntegrations;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Mapping;
using Melnotro.ConstraintsManager.Serialization;
using Melnotro.Data.Dimensional;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using PCBInterfaces;
using RT_PCB;
using Xunit;

namespace Melnotro.Tests.MelnotroConstraintsManagerModule
{
    public class ConstraintsManagerModuleTests
    {
        [Fact]
        public void A_document_saved_as_template_file_reads_back_with_its_constraint()
        {
            // One net constraint, GND, holding a single routing topology rule.
            var document = new ConstraintDocument();
            document.AddConstraint(new ConstraintData(new ScopeGroupData("GND", ScopeGroupType.Net, false, false, false),
                new IRuleData[] { new RoutingTopologyData() }));
            // The temp name ends in PcbDataProvider.DocumentExtension, so the file carries the
            // extension the provider uses for its documents.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + PcbDataProvider.DocumentExtension);
            try
            {
                // Export is given no container and only a board file name. Reading the file
                // straight back with ConstraintDocumentXmlSerializer shows the export is a
                // constraint document in that XML form.
                new PcbDataProvider(null, "board.PcbDoc").ExportToFile(document, file);

                using var stream = File.OpenRead(file);
                var template = new ConstraintDocumentXmlSerializer().Deserialize(stream);
                Assert.Equal("GND", template.Constraints.Single().ScopeGroup.Name);
                Assert.Equal(RuleType.RoutingTopology, template.Constraints.Single().Rules.Single().RuleType);
            }
            finally
            {
                // Deleting in finally removes the file from the temp folder even when an assertion
                // fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void A_back_drill_oversize_is_written_doubled_and_read_back_halved()
        {
            // Each state name gets a setter that stores its first argument and a getter that
            // returns it, so the rule keeps what mapping wrote and hands it back when read.
            // Reading a name that was never set throws KeyNotFoundException from the dictionary.
            var values = new Dictionary<string, object>();
            var answers = new Dictionary<string, Func<object[], object>>();
            foreach (var name in new[] { "BackDrillOverSize", "MaxStubLength", "UseTopLayer", "UseBottomLayer", "BackDrillOverSizePositiveTolerance", "BackDrillOverSizeNegativeTolerance" })
            {
                answers["SetState_" + name] = args => { values[name] = args[0]; return null; };
                answers["GetState_" + name] = _ => values[name];
            }
            var rule = HostObject.Of<IPCB_BackDrillingRule>(answers);
            // 2 mil oversize, a 10 mil stub, top layer on. The mapper is given no data provider.
            var data = new BackDrillingData { OverSize = 2 * Length.Mil, StubLength = 10 * Length.Mil, UseTopLayer = true };

            PcbIntegrationMapper.MapDataToPcbRule(data, rule, null);
            var read = new BackDrillingData();
            PcbIntegrationMapper.MapPcbRuleToData(rule, read, null);

            // The stored oversize is 40000, for 2 mil doubled to 4 mil at 10000 board units per
            // mil. Reading back halves it to 2 mil again, so board and data differ by a factor of
            // two while the round trip stays exact.
            Assert.Equal(40000, values["BackDrillOverSize"]);
            Assert.Equal(2, read.OverSize.ConvertTo(LengthUnit.Mil).Value, 6);
            Assert.Equal(10, read.StubLength.ConvertTo(LengthUnit.Mil).Value, 6);
            Assert.True(read.UseTopLayer);
        }

        [Fact]
        public void Routing_priority_and_return_path_rules_read_from_the_board_keep_the_rules_priority()
        {
            // One answer table serves both rule kinds. Priority gives the rule's own priority, 3.
            // GetState_RoutingPriority gives 7, which is asserted only for the routing rule.
            var answers = new Dictionary<string, Func<object[], object>>
            {
                ["Priority"] = _ => (ushort)3,
                ["GetState_RoutingPriority"] = _ => 7,
            };
            // GetImpedances answers with an empty array, so any impedance lookup during mapping
            // finds none.
            var provider = HostObject.Of<IDataProvider>(new Dictionary<string, Func<object[], object>> { ["GetImpedances"] = _ => new ImpedanceProfileData[0] });
            var routing = new RoutingPriorityData();
            var returnPath = new ReturnPathData();

            PcbIntegrationMapper.MapPcbRuleToData(HostObject.Of<IPCB_RoutingPriorityRule>(answers), routing, provider);
            PcbIntegrationMapper.MapPcbRuleToData(HostObject.Of<IPCB_ReturnPathRule>(answers), returnPath, provider);

            // The board rule's priority goes to InternalPriority for both kinds, kept apart from
            // the routing rule's Priority value.
            Assert.Equal((3u, 7), (routing.InternalPriority, routing.Priority));
            Assert.Equal(3u, returnPath.InternalPriority);
        }

        [Fact]
        public void A_new_clearance_rule_gets_10_mil_between_every_pair_of_object_kinds()
        {
            var clearance = new ClearanceData();

            // The defaults provider is built with a null argument and fills the clearance data in
            // place.
            new RuleDataDefaultValuesProvider(null).SetValues(clearance);

            // 144 matrix entries, each with a minimum that converts to 10 mil, compared to six
            // decimal places.
            Assert.Equal(144, clearance.ClearanceByObjectTypeMatrix.Count);
            Assert.All(clearance.ClearanceByObjectTypeMatrix.Values, x => Assert.Equal(10, x.Minimum.ConvertTo(LengthUnit.Mil).Value, 6));
        }

        [Fact]
        public void The_host_stand_in_loads_no_module_its_factory_merges_the_WPF_theme_first()
        {
            // A unique temp folder per run gets a copy of the plug-in and a one-net board beside
            // it.
            var dir = Path.Combine(Path.GetTempPath(), "cm-" + Guid.NewGuid().ToString("N"));
            try
            {
                string plugin = HostRun.CopyPlugin("Melnotro.ConstraintsManager.Module.dll", dir);
                string board = Path.Combine(dir, "Board.PcbDoc");
                File.WriteAllLines(board, new[] { "net GND" });

                // The board is passed as the open document before the command runs. Exit code 1,
                // together with the message, shows that BuildDictionaryByAssembly failed on
                // loading PresentationFramework.
                var (code, output) = HostRun.Run("--document", board, plugin, "ConstraintsManager:OpenPcbConstraintsManager");

                Assert.True(code == 1, output);
                Assert.Contains("CSharpPlugin.PluginFactory:BuildDictionaryByAssembly due to: Could not load file or assembly 'PresentationFramework", output);
            }
            finally
            {
                // The recursive delete also removes the copied plug-in.
                Directory.Delete(dir, true);
            }
        }

        // The factory (and the editor view) merge /Melnotro.ConstraintsManager.UI;component/Resources/Resources.xaml:
        // 039's build holds it at that path.
        [Fact]
        public void The_dictionary_the_factory_merges_is_compiled_into_039_at_its_pack_path()
        {
            // Assembly.Load by simple name needs the UI assembly to resolve from the test's
            // folder. WPF keeps compiled XAML in the .g.resources stream under lower-case .baml
            // keys, which is why the expected key is lower case.
            var ui = System.Reflection.Assembly.Load("Melnotro.ConstraintsManager.UI");
            using (var reader = new System.Resources.ResourceReader(ui.GetManifestResourceStream("Melnotro.ConstraintsManager.UI.g.resources")))
                Assert.Contains("resources/resources.baml", reader.Cast<System.Collections.DictionaryEntry>().Select(e => (string)e.Key));
        }

        [Fact]
        public void Saving_puts_a_nets_constraint_on_the_board_as_a_rule_of_its_kind_scope_and_value()
        {
            // RegisterWithPrimaryWarehouse is the only board member here that records anything, so
            // onBoard ends up holding exactly the primitives the save registers.
            var onBoard = new List<IPCB_Primitive>();
            var board = HostObject.Of<IPCB_Board4>(new Dictionary<string, Func<object[], object>>
            {
                ["BoardIterator_Create"] = a => HostObject.Of<IPCB_BoardIterator>(new Dictionary<string, Func<object[], object>>()),
                ["RegisterWithPrimaryWarehouse"] = a => { onBoard.Add((IPCB_Primitive)a[0]); return null; },
            }, typeof(IPCB_BoardEx));
            // PCBRuleFactory returns rule objects from Host.Pcb.HostPcbServer.NewRule for the
            // requested kind. The rule read back below therefore answers GetState calls with what
            // the save set on it.
            var server = HostObject.Of<IPCB_ServerInterface>(new Dictionary<string, Func<object[], object>>
            {
                ["PCBRuleFactory"] = a => global::Host.Pcb.HostPcbServer.NewRule((TRuleKind)a[0]),
            }, typeof(RT_ClientServerInterface.IServerModule));
            // The client answers GetServerModuleByName with the PCB server, and it is cleared in
            // the finally below.
            DXP.GlobalVars.Client = HostObject.Of<RT_ClientServerInterface.IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetServerModuleByName"] = a => server,
            });
            // provider is still null when the container is built. The registration's lambda reads
            // the variable when IDataProvider is resolved, not when it is registered. The provider
            // itself needs the container, and this order is what lets the two refer to each other.
            PcbDataProvider provider = null;
            var services = new ContainerBuilder();
            services.Register(c => provider).As<IDataProvider>();
            services.RegisterType<RuleModelBridge>().As<IRuleModelBridge>();
            using var container = services.Build();
            provider = new PcbDataProvider(container, "board.PcbDoc", board);
            var document = new ConstraintDocument();
            // Initialize ties the document to the provider before any data is added. The default
            // All set has no rules, and the GND constraint asks for a Starburst topology.
            document.Initialize(provider, null);
            document.AddConstraintSet(new ConstraintSetData(new ScopeGroupData("All") { IsDefault = true }, new IRuleData[0]) { Name = "All" });
            document.AddConstraint(new ConstraintData(new ScopeGroupData("GND", ScopeGroupType.Net, false, false, false),
                new IRuleData[] { new RoutingTopologyData { Topology = RoutingTopologyType.Starburst } }));
            try
            {
                document.SaveData();
            }
            finally
            {
                DXP.GlobalVars.Client = null;
            }

            // Assert.Single shows that the empty default set adds nothing and the GND constraint
            // adds one rule. Its scope becomes InNet('GND') and Starburst becomes
            // eNetTopology_Starburst.
            var rule = (IPCB_RoutingTopologyRule)Assert.Single(onBoard);
            Assert.Equal(TRuleKind.eRule_RoutingTopology, rule.GetState_RuleKind());
            Assert.Equal("InNet('GND')", rule.GetState_Scope1Expression());
            Assert.Equal(TNetTopology.eNetTopology_Starburst, rule.GetState_Topology());
        }

        [Fact]
        public void A_new_class_for_the_component_class_group_is_made_as_a_component_class()
        {
            // Records each class member kind the server is asked to make a class for. The factory
            // itself returns null.
            var kinds = new List<TClassMemberKind>();
            var board = HostObject.Of<IPCB_Board4>(new Dictionary<string, Func<object[], object>>(), typeof(IPCB_BoardEx));
            var server = HostObject.Of<IPCBServerModule>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_UIManager"] = a => HostObject.Of<RT_Kernel.IUIManager>(new Dictionary<string, Func<object[], object>>()),
                ["PCBClassFactoryByClassMember"] = a => { kinds.Add((TClassMemberKind)a[0]); return null; },
            }, typeof(IPCB_ServerInterface));
            // The dialogs reach the PCB server through the client's GetDocumentByPath and that
            // document's GetServerModule, so both are answered.
            DXP.GlobalVars.Client = HostObject.Of<RT_ClientServerInterface.IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetDocumentByPath"] = a => HostObject.Of<RT_ClientServerInterface.IServerDocument>(
                    new Dictionary<string, Func<object[], object>> { ["GetServerModule"] = b => server }),
            });
            var dialogs = new PcbDialogsProvider();
            dialogs.Initialize(HostObject.Of<IDataProvider>(new Dictionary<string, Func<object[], object>> { ["get_DataSource"] = a => board }));
            try
            {
                // Creating a class for the component class group must ask the factory exactly
                // once, with eClassMemberKind_Component. The out value is not checked.
                dialogs.CreateObjectClassDialog(ScopeGroupType.ComponentClass, out _);
            }
            finally
            {
                DXP.GlobalVars.Client = null;
            }

            Assert.Equal(TClassMemberKind.eClassMemberKind_Component, Assert.Single(kinds));
        }
    }
}
