/*
 * Builds the comparison plug-in's server module by reflection, as the host would: it installs a
 * global client and calls the plug-in factory with it. Two checks follow. The first passes a
 * board's nested differences through the serializer the module hands out and back again. The
 * second puts a property difference between two parts with no handle into a logical changes report
 * and expects none recorded. DXP.GlobalVars.Client is shared static state, so Server sets it and
 * Dispose clears it after each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using TeldeZa.Contracts.Differences;
using Xunit;

namespace Melnotro.Tests.TeldeZaServer
{
    /// <summary>
    /// The comparison plug-in as the host joins it: the module its PluginFactory returns, the
    /// changes serializer that module hands out, and the report its logical comparison fills.
    /// </summary>
    public class ComparisonServerTests : IDisposable
    {
        /// <summary>
        /// Clears the client that Server installs, so the next test starts without it.
        /// </summary>
        public void Dispose() => DXP.GlobalVars.Client = null;

        /// <summary>
        /// Shorthand for HostObject.Of: each dictionary key names a member of T and its function
        /// gives that member's result from the call's arguments.
        /// </summary>
        static T Host<T>(Dictionary<string, Func<object[], object>> answers) => HostObject.Of<T>(answers);

        static ICMP_ComparisonServer Server()
        {
            // The factory is found by its full name in the plug-in's assembly, reached through a
            // type known to live there. Assembly.CreateInstance returns null for an unknown name,
            // and the GetType call on the factory would then throw.
            var assembly = typeof(TeldeZa.Server.ComparisonServerModule).Assembly;
            var factory = assembly.CreateInstance("CSharpPlugin.PluginFactory");
            // Client, client API, log manager and logger form the chain the plug-in walks to log.
            // Each link answers only the one member that leads to the next.
            var logManager = Host<RT_LoggerInterfaces.ILogManager>(new Dictionary<string, Func<object[], object>>
            {
                ["CreateLogger"] = a => Host<RT_LoggerInterfaces.ILogger>(new Dictionary<string, Func<object[], object>>()),
            });
            var clientApi = Host<IClientAPI_Interface>(new Dictionary<string, Func<object[], object>> { ["GetLogManager"] = a => logManager });
            var client = Host<IClient>(new Dictionary<string, Func<object[], object>> { ["GetClientAPI"] = a => clientApi });
            // The plug-in logs through the client the host hands every plug-in.
            DXP.GlobalVars.Client = client;
            // InvokePluginFactory takes the client and returns the module. The cast throws if that
            // module is not an ICMP_ComparisonServer.
            return (ICMP_ComparisonServer)factory.GetType().GetMethod("InvokePluginFactory").Invoke(factory, new object[] { client });
        }

        [Fact]
        public void The_serializer_it_hands_out_keeps_a_documents_changes_through_save_and_load()
        {
            var server = Server();
            // The tree has the shape of a board result: a board object holding one collection
            // property. Its items are an updated track on target layer 1 whose width changed from
            // 10 to 20, and an added track that carries a width of 8.
            var board = new ObjectDifference("PCB Board", null, "base.PcbDoc", null, "Board", TCMP_ChangesKind.Updated);
            var primitives = new CollectionPropertyDifference("All Primitives", null);
            var changed = new ObjectDifference("T1", "Track T1", @"DOC1\T1", null, "Track", TCMP_ChangesKind.Updated) { LayerId_Target = 1 };
            changed.PropertyDifferences.Add(new SimplePropertyDifference("Width", null, "10", "20", null, null));
            var added = new ObjectDifference("T2", "Track T2", @"DOC1\T2", null, "Track", TCMP_ChangesKind.Added);
            added.PropertyValues.Add(new PropertyValue("Width", null, "8", null));
            primitives.AddItem(changed);
            primitives.AddItem(added);
            board.PropertyDifferences.Add(primitives);
            var changes = new TeldeZa.Contracts.Implementation.DocumentChanges("base.PcbDoc", "new.PcbDoc", "PCB", null, "new-id");
            changes.SetDifferences(board);

            // Save and load use the same serializer instance, so this checks only that Deserialize
            // reads back what Serialize wrote, not any fixed format.
            var serializer = server.CreateChangesSerializer();
            var loaded = serializer.Deserialize(serializer.Serialize(changes));

            Assert.Equal("new.PcbDoc", loaded.GetDocumentPath());
            // Items are keyed by Handle, the third constructor argument such as DOC1\T1. A
            // duplicate handle after loading would make ToDictionary throw.
            var items = ((ObjectDifference)loaded.GetDifferences()).PropertyDifferences.OfType<CollectionPropertyDifference>().Single().Items.ToDictionary(i => i.Handle);
            Assert.Equal(TCMP_ChangesKind.Updated, items[@"DOC1\T1"].ChangesKind);
            Assert.Equal(1u, items[@"DOC1\T1"].LayerId_Target);
            var width = (SimplePropertyDifference)items[@"DOC1\T1"].PropertyDifferences.Single();
            Assert.Equal(("Width", "10", "20"), (width.Name, width.OldValue, width.NewValue));
            Assert.Equal(TCMP_ChangesKind.Added, items[@"DOC1\T2"].ChangesKind);
            Assert.Equal("8", items[@"DOC1\T2"].PropertyValues.Single().Value);
        }

        [Fact]
        public void A_logical_property_difference_of_an_object_with_no_handle_in_its_board_is_left_out()
        {
            // Both sides of the pair answer only a file name and a kind. Their name, Board.PcbDoc,
            // is the owner name the parts give.
            static RT_Workspace.IDocument Board() => Host<RT_Workspace.IDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_FileName"] = a => "Board.PcbDoc",
                ["DM_DocumentKind"] = a => "PCB",
            });
            // A component of the board that the PCB gives no handle.
            static RT_Workspace.IPart Part(string comment) => Host<RT_Workspace.IPart>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ObjectKind"] = a => RT_Workspace.TWorkspaceObjectId.eIdPart,
                ["DM_OwnerDocumentName"] = a => "Board.PcbDoc",
                ["DM_Comment"] = a => comment,
            });
            // ProjectDocumentPairs and ChangesReport are created and driven by name through
            // reflection. BuildDocumentList runs after both documents are set, so the list is
            // built from them, and the report is then constructed from the pairs.
            var assembly = typeof(TeldeZa.Server.ComparisonServerModule).Assembly;
            var pairs = assembly.CreateInstance("TeldeZa.Matching.ProjectDocumentPairs");
            pairs.GetType().GetProperty("BaseDocument").SetValue(pairs, Board());
            pairs.GetType().GetProperty("Document").SetValue(pairs, Board());
            pairs.GetType().GetMethod("BuildDocumentList").Invoke(pairs, null);
            var report = Activator.CreateInstance(assembly.GetType("TeldeZa.LogicalChangesReport.ChangesReport"), pairs);

            // The overload is picked by its parameter types. The two parts differ only in their
            // comment, 10k against 22k.
            report.GetType().GetMethod("AddPropertyDifference", new[] { typeof(RT_Workspace.IDMObject), typeof(RT_Workspace.IDMObject), typeof(TeldeZa.Contracts.Report.DmObjectProperty) })
                .Invoke(report, new object[] { Part("10k"), Part("22k"), TeldeZa.Contracts.Report.DmObjectProperty.Comment });

            // A count of 0 shows the difference was left out rather than recorded, since neither
            // part gives a handle.
            Assert.Equal(0, report.GetType().GetMethod("GetDifferenceCount").Invoke(report, null));
        }
    }
}
