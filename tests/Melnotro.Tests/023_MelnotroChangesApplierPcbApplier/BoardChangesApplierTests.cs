/*
 * Drives BoardChangesApplier against a host board built from answer tables, where each entry maps
 * a member name to the function that gives its result from the call's arguments. The board's
 * primitives live in objects and its pin pairs in xsignals. Setters on primitives write into state
 * under "name.Property". Add, BeginModify/EndModify and the online-DRC switch append to calls in
 * order, so tests can check both values and sequencing. Each test runs Applier first, which seeds
 * the GND net and builds the client, the board and the applier.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.ChangesApplier.Pcb.Appliers;
using Melnotro.Tests.GalroZo;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_PCB;
using TeldeZa.Contracts.Differences;
using TeldeZa.Helpers;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.ChangesApplierPcb
{
    /// <summary>
    /// The board changes applier applying a change set to a host board fake: its nets, the
    /// tracks it adds, the results it reports and the board it restores when applying fails.
    /// </summary>
    public class BoardChangesApplierTests : IDisposable
    {
        /// <summary>
        /// The board's primitives. The iterator reads this list each time it starts, so objects
        /// added later by the applier or by a test are seen.
        /// </summary>
        readonly List<IPCB_Primitive> objects = new List<IPCB_Primitive>();
        /// <summary>
        /// The board's pin pairs, exposed by count and index and removed through the manager's
        /// Delete.
        /// </summary>
        readonly List<IPCB_PinPair> xsignals = new List<IPCB_PinPair>();
        /// <summary>
        /// calls logs net and board additions, Begin/End and each online-DRC setting in call order.
        /// results gets one "name:result" entry per callback.
        /// </summary>
        readonly List<string> calls = new List<string>(), results = new List<string>();
        /// <summary>
        /// Property values set on primitives, keyed "name.Property". A name or net stored here
        /// overrides what the primitive reports.
        /// </summary>
        readonly Dictionary<string, object> state = new Dictionary<string, object>();
        /// <summary>
        /// Wirebond templates by ID; an ID that is not here gives null from the templates manager.
        /// </summary>
        readonly Dictionary<string, IPCB_WirebondTemplate> templates = new Dictionary<string, IPCB_WirebondTemplate>();
        /// <summary>
        /// Given to the board as its file name. GetTempFileName creates the file, so Dispose has
        /// one to delete.
        /// </summary>
        readonly string boardFile = Path.GetTempFileName();

        /// <summary>
        /// Kept from Applier so a test can install it as the global client.
        /// </summary>
        IClient client;

        /// <summary>
        /// Clears the global client so a later test does not run against this test's host.
        /// </summary>
        public void Dispose()
        {
            File.Delete(boardFile);
            DXP.GlobalVars.Client = null;
        }

        /// <summary>
        /// more names further interfaces the built object should also take, so the applier's casts
        /// to them succeed.
        /// </summary>
        static T Host<T>(Answers answers, params Type[] more) => HostObject.Of<T>(answers, more);

        /// <summary>
        /// found stays null until a filter or the first read. AddFilter_ObjectSet keeps only
        /// primitives whose object id, as a one-member set, equals the filter. FirstPCBObject keeps
        /// an earlier filter through ??= (otherwise it takes everything) and restarts at index 0.
        /// With a net and a track, filtering on the track's set makes First return the track and
        /// Next return null.
        /// </summary>
        static object Iterator<T>(Func<IEnumerable<IPCB_Primitive>> items)
        {
            IPCB_Primitive[] found = null;
            int next = 0;
            return Host<T>(new Answers
            {
                ["AddFilter_ObjectSet"] = a => { found = items().Where(o => new TObjectSet(o.GetState_ObjectID()) == (TObjectSet)a[0]).ToArray(); return null; },
                ["FirstPCBObject"] = a => { found ??= items().ToArray(); next = 0; return found.Length > 0 ? found[next++] : null; },
                ["NextPCBObject"] = a => next < found.Length ? found[next++] : null,
            });
        }

        /// <summary>
        /// An answer that stores the call's first argument under key and returns nothing.
        /// </summary>
        Func<object[], object> Set(string key) => a => { state[key] = a[0]; return null; };

        /// <summary>A primitive that records what is set on it; a group (net) holds members.</summary>
        T Prim<T>(string name, TObjectId kind, string uniqueId = null)
        {
            // Members apply when the primitive is a group such as a net. uniqueId is captured, so
            // SetState_UniqueID changes what GetState_UniqueId returns later. Every factory-made
            // primitive is named Track, so such primitives would share state keys.
            var members = new List<IPCB_Primitive>();
            return Host<T>(new Answers
            {
                ["GetState_ObjectID"] = a => kind,
                ["GetState_UniqueId"] = a => uniqueId,
                ["SetState_UniqueID"] = a => { uniqueId = (string)a[0]; return null; },
                ["GetState_Name"] = a => state.TryGetValue(name + ".Name", out var v) ? v : name,
                ["GetState_Net"] = a => state.TryGetValue(name + ".Net", out var v) ? v : null,
                ["GroupIterator_Create"] = a => Iterator<IPCB_GroupIterator>(() => members),
                ["AddPCBObject"] = a => { members.Add((IPCB_Primitive)a[0]); calls.Add(name + ".Add"); return null; },
                ["SetState_Name"] = Set(name + ".Name"),
                ["SetState_Net"] = Set(name + ".Net"),
                ["SetState_Width"] = Set(name + ".Width"),
                ["SetState_X1"] = Set(name + ".X1"),
                ["SetState_Y2"] = Set(name + ".Y2"),
                ["SetState_WirebondTemplate"] = Set(name + ".Template"),
            }, typeof(IPCB_Primitive3), typeof(IPCB_Primitive));
        }

        /// <summary>
        /// The GND net, with unique id NETGNDAA, goes into objects first. Every server-module
        /// lookup by name returns the same PCB server, whose factory makes primitives of the
        /// requested kind.
        /// </summary>
        BoardChangesApplier Applier(out IPCB_Board board)
        {
            objects.Add(Prim<IPCB_Net>("GND", TObjectId.eNetObject, "NETGNDAA"));
            // Online DRC reads as on, and each setting is logged as DRC=value, which shows it
            // being switched off for the apply and back on after.
            var options = Host<IPCB_SystemOptions>(new Answers
            {
                ["GetState_DoOnlineDRC"] = a => true,
                ["SetState_DoOnlineDRC"] = a => { calls.Add("DRC=" + a[0]); return null; },
            });
            var server = Host<IPCB_ServerInterface>(new Answers
            {
                ["GetState_SystemOptions"] = a => options,
                ["PCBObjectFactory"] = a => Prim<IPCB_Track>("Track", (TObjectId)a[0]),
            }, typeof(IServerModule));
            var logManager = Host<RT_LoggerInterfaces.ILogManager>(new Answers { ["CreateLogger"] = a => Host<RT_LoggerInterfaces.ILogger>(new Answers()) });
            client = Host<IClient>(new Answers
            {
                ["GetServerModuleByName"] = a => server,
                ["OpenDocumentShowOrHide"] = a => Host<IServerDocument>(new Answers()),
                ["GetClientAPI"] = a => Host<IClientAPI_Interface>(new Answers { ["GetLogManager"] = b => logManager }),
            });
            // Pin pairs are read by index up to the count. Delete removes from xsignals, so a kept
            // xsignal stays in the list.
            var pinPairs = Host<IPCB_PinPairsManager>(new Answers
            {
                ["GetState_PinPairsCount"] = a => xsignals.Count,
                ["GetState_PinPairs"] = a => xsignals[(int)a[0]],
                ["Delete"] = a => { xsignals.Remove((IPCB_PinPair)a[0]); return null; },
            });
            // SaveToPCBFile writes "saved board" to whatever path it is given, and the file name
            // is boardFile, so the restore test can see which contents end up there.
            board = Host<IPCB_Board>(new Answers
            {
                ["BoardIterator_Create"] = a => Iterator<IPCB_BoardIterator>(() => objects),
                ["GetState_PinPairsManager"] = a => pinPairs,
                ["AddPCBObject"] = a => { objects.Add((IPCB_Primitive)a[0]); calls.Add("Board.Add"); return null; },
                ["BeginModify"] = a => { calls.Add("Begin"); return null; },
                ["EndModify"] = a => { calls.Add("End"); return null; },
                ["SaveToPCBFile"] = a => { File.WriteAllText((string)a[0], "saved board"); return null; },
                ["GetState_FileName"] = a => boardFile,
                ["GetWirebondTemplatesManager"] = a => Host<IPCB_WirebondTemplatesManager>(new Answers
                {
                    ["GetTemplateByID"] = b => templates.TryGetValue((string)b[0], out var t) ? t : null,
                }),
            }, typeof(IPCB_Board2), typeof(IPCB_BoardEx), typeof(IPCB_BoardEx3), typeof(IPCB_Board2Ex));
            return new BoardChangesApplier(client);
        }

        /// <summary>
        /// a[0] is the difference and a[2] the result, so entries read like "GND:Success".
        /// </summary>
        ICMP_ChangesApplierCallback Callback() => Host<ICMP_ChangesApplierCallback>(new Answers
        {
            ["ApplyCallback"] = a => { results.Add(((ICMP_ObjectDifference)a[0]).GetName() + ":" + a[2]); return null; },
        });

        /// <summary>
        /// Puts the items under an Objects collection on an updated Board root.
        /// </summary>
        static ObjectDifference Changes(params ObjectDifference[] items)
        {
            var root = new ObjectDifference("Board", objectKind: "Board", changesKind: TCMP_ChangesKind.Updated);
            var objects = new CollectionPropertyDifference("Objects");
            foreach (var item in items)
                objects.AddItem(item);
            root.AddPropertyDifference(objects);
            return root;
        }

        /// <summary>
        /// Updated changes carry each value, with its metadata, as a property difference; added and
        /// removed changes carry plain property values.
        /// </summary>
        static ObjectDifference Change(string name, string kind, string handle, TCMP_ChangesKind changesKind, params PropertyValue[] values)
        {
            var change = new ObjectDifference(name, handle: handle, objectKind: kind, changesKind: changesKind);
            foreach (var value in values)
            {
                if (changesKind == TCMP_ChangesKind.Updated)
                    change.AddPropertyDifference(new SimplePropertyDifference(value.GetName(), null, null, value.GetValue(), null, value.GetMetadata()));
                else
                    change.AddPropertyValue(value);
            }
            return change;
        }

        [Fact]
        public void ChangesAreAppliedToTheBoardAndEachResultReported()
        {
            var applier = Applier(out var board);
            // The changes rename GND; add a track whose fourth arguments give width 10, start 100
            // 200, end 300 250 and GND's unique id as its net; remove a VCC net the board lacks;
            // and add a kind with no applier.
            var changes = Changes(
                Change("GND", "Net", "NETGNDAA", TCMP_ChangesKind.Updated, new PropertyValue("Name", null, "AGND")),
                Change("Track", "Track", "TRACKAAA", TCMP_ChangesKind.Added,
                    new PropertyValue("Width", null, "10mil", "10"), new PropertyValue("Start", null, "", "100 200"),
                    new PropertyValue("End", null, "", "300 250"), new PropertyValue("Net", null, "GND", "NETGNDAA")),
                Change("VCC", "Net", "NETVCCAA", TCMP_ChangesKind.Removed),
                Change("Widget", "Widget", "W", TCMP_ChangesKind.Added));

            applier.ApplyChangesToBoardWithCallback(board, changes, Callback());

            Assert.Equal("AGND", state["GND.Name"]);
            var track = objects.OfType<IPCB_Track>().Single();
            // Mils become board coordinates: X1 is the start's first number, 100, and Y2 is the
            // end's second, 250.
            Assert.Equal(MathHelper.MilToCoord(10), state["Track.Width"]);
            Assert.Equal(MathHelper.MilToCoord(100), state["Track.X1"]);
            Assert.Equal(MathHelper.MilToCoord(250), state["Track.Y2"]);
            // The net resolves to the GND object itself through NETGNDAA. GND.Add shows the track
            // also joined the net's members, and the track takes its change's handle as its unique
            // id.
            Assert.Same(objects[0], state["Track.Net"]);
            Assert.Equal("TRACKAAA", track.GetState_UniqueId());
            Assert.Contains("GND.Add", calls);
            // Sorted because callback order is not asserted. The missing VCC gives TargetNotFound
            // and the unknown kind gives NotImplemented, and neither stops the other changes.
            Assert.Equal(new[] { "GND:Success", "Track:Success", "VCC:TargetNotFound", "Widget:NotImplemented" }, results.OrderBy(r => r));
            // Online DRC goes off before BeginModify and back on after EndModify.
            Assert.Equal(new[] { "DRC=False", "Begin", "End", "DRC=True" }, calls.Where(c => c.StartsWith("DRC") || c == "Begin" || c == "End"));
        }

        // The applier as the program reaches it (176's merge): the comparison plug-in (034), joined through its
        // factory, hands it out, and a change set kept through the serializer it hands out is applied back.
        [Fact]
        public void AChangeSetKeptByTheComparisonServerIsAppliedBackThroughItsApplier()
        {
            Applier(out var board);
            // Set globally before the plug-in is created; Dispose clears it again.
            DXP.GlobalVars.Client = client;
            // The plug-in factory is found by type name in the comparison server's assembly, and
            // InvokePluginFactory is called with the client by reflection.
            var factory = typeof(TeldeZa.Server.ComparisonServerModule).Assembly.CreateInstance("CSharpPlugin.PluginFactory");
            var server = (ICMP_ComparisonServer)factory.GetType().GetMethod("InvokePluginFactory").Invoke(factory, new object[] { client });
            var changes = new TeldeZa.Contracts.Implementation.DocumentChanges("base.PcbDoc", "new.PcbDoc", "PCB", null, "new-id");
            changes.SetDifferences(Changes(Change("GND", "Net", "NETGNDAA", TCMP_ChangesKind.Updated, new PropertyValue("Name", null, "AGND"))));
            var serializer = server.CreateChangesSerializer();
            // The set applied is the one after a serialize and deserialize round trip, so the
            // rename must survive the serializer.
            var kept = serializer.Deserialize(serializer.Serialize(changes));

            server.CreatePCBChangesApplier().ApplyChangesToBoardWithCallback(board, kept.GetDifferences(), Callback());

            Assert.Equal("AGND", state["GND.Name"]);
            Assert.Equal(new[] { "GND:Success" }, results);
        }

        [Fact]
        public void AnOleObjectAlreadyOnTheBoardIsUpdated()
        {
            var applier = Applier(out var board);
            // Although its object id is eNoObject, the OLE object is expected to be found by its
            // unique id and its width set to 20 mil.
            objects.Add(Prim<IPCB_OLEMetadata>("OLE", TObjectId.eNoObject, "OLEOBJAA"));

            applier.ApplyChangesToBoardWithCallback(board, Changes(Change("OLE", "OLEMetadata", "OLEOBJAA", TCMP_ChangesKind.Updated,
                new PropertyValue("Width", null, "20mil", "20"))), Callback());

            Assert.Equal(MathHelper.MilToCoord(20), state["OLE.Width"]);
            Assert.Equal(new[] { "OLE:Success" }, results);
        }

        [Fact]
        public void AWireBondAlreadyOnTheBoardTakesTheTemplateOfItsId()
        {
            var applier = Applier(out var board);
            templates["TPLAAAAA"] = Host<IPCB_WirebondTemplate>(new Answers());
            // Registered as a track object, the wirebond is matched by its unique id. Its
            // TemplateID is looked up in templates.
            objects.Add(Prim<IPCB_Wirebond>("Wirebond", TObjectId.eTrackObject, "WIREBOND"));

            applier.ApplyChangesToBoardWithCallback(board, Changes(Change("Wirebond", "Wirebond", "WIREBOND", TCMP_ChangesKind.Updated,
                new PropertyValue("TemplateID", null, "TPLAAAAA"))), Callback());

            Assert.Same(templates["TPLAAAAA"], state["Wirebond.Template"]);
            Assert.Equal(new[] { "Wirebond:Success" }, results);
        }

        [Fact]
        public void AnXSignalWhoseNewPinsMakeNoPairIsKept()
        {
            var applier = Applier(out var board);
            // Declared first so that CastToPrimitive can return the pair itself.
            IPCB_PinPair xsignal = null;
            xsignal = Host<IPCB_PinPair>(new Answers { ["GetState_UniqueId"] = a => "XSIGNALA", ["CastToPrimitive"] = a => xsignal }, typeof(IPCB_Primitive3), typeof(IPCB_Primitive));
            xsignals.Add(xsignal);

            // No pins with these unique ids are on the board, so no new pair can form. The xsignal
            // is expected to stay rather than be deleted, and Success is still reported.
            applier.ApplyChangesToBoardWithCallback(board, Changes(Change("XS", "XSignal", "XSIGNALA", TCMP_ChangesKind.Updated,
                new PropertyValue("Pins", null, "R1-1, U1-2", "PINAAAAA, PINBBBBB"))), Callback());

            Assert.Same(xsignal, Assert.Single(xsignals));
            Assert.Equal(new[] { "XS:Success" }, results);
        }

        [Fact]
        public void AFailedApplyRestoresTheSavedBoard()
        {
            var applier = Applier(out var board);
            // Setting this variable makes the apply throw. Environment variables are process-wide,
            // so it is cleared in finally to keep it from reaching other tests.
            Environment.SetEnvironmentVariable("Collaborative_GenerateErrorOnMerge", "1");
            try
            {
                Assert.ThrowsAny<Exception>(() => applier.ApplyChangesToBoard(board,
                    Changes(Change("GND", "Net", "NETGNDAA", TCMP_ChangesKind.Updated, new PropertyValue("Name", null, "AGND")))));
            }
            finally
            {
                Environment.SetEnvironmentVariable("Collaborative_GenerateErrorOnMerge", null);
            }

            // The board file holds what SaveToPCBFile wrote, EndModify never ran, and the last DRC
            // setting turns online DRC back on.
            Assert.Equal("saved board", File.ReadAllText(boardFile));
            Assert.DoesNotContain("End", calls);
            Assert.Equal("DRC=True", calls.Last(c => c.StartsWith("DRC")));
        }
    }
}
