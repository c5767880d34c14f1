/*
 * Runs DocumentEDIF from text to model. Each test writes EDIF lines to a temporary file, compiles
 * and elaborates it, then reads back the parts and nets the document built. The constructor puts
 * an object factory into DelphiServiceConcentrator's static slot, and that factory's EDIF parser
 * is an EdifTokenizer. It also puts a client into DXP.GlobalVars, and that client captures every
 * SendMessage call in messages. Dispose clears both static slots, so later tests do not inherit
 * this class's factory or recorder. xUnit makes a new instance for each test, so messages only
 * holds what one compile sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DelphiObjects_Interfaces;
using Melnotro.Tests.GalroZo;
using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.DataModel;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerDataModel
{
    /// <summary>
    /// A project's EDIF netlist document compiled as its project compiles one document (the
    /// document's compile, then its elaboration): 167's EDIF parser reads the file into the EDIF
    /// objects, the EDIF reader makes the document's parts, pins, ports and nets of them. What the
    /// host hands in is handed as the host would: its EDIF tokenizer (made by the native workspace
    /// library's object factory, which Mono cannot load) and its client, which records the messages
    /// sent to the text editor.
    /// </summary>
    public class DocumentEdifTests : IDisposable
    {
        /// <summary>
        /// Reflection handle on the concentrator's private static instance. Setting it makes the
        /// concentrator hand out the factory built in the constructor.
        /// </summary>
        private static readonly FieldInfo ConcentratorField = typeof(DelphiServiceConcentrator).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// Each entry is a SendMessage call's first two arguments joined by a space.
        /// </summary>
        private readonly List<string> messages = new List<string>();

        public DocumentEdifTests()
        {
            // An empty answer table, used wherever a host object needs no members answered.
            var none = new Dictionary<string, Func<object[], object>>();
            // CreateEDIFParser ignores its arguments and returns a new EdifTokenizer on every
            // call.
            var factory = HostObject.Of<IDelphiObjectFactory>(new Dictionary<string, Func<object[], object>> { ["CreateEDIFParser"] = a => new EdifTokenizer() });
            ConcentratorField.SetValue(null,
                HostObject.Of<IWSM_DelphiServiceConcentrator>(new Dictionary<string, Func<object[], object>> { ["DelphiObjectFactory"] = a => factory }));
            // The client API object is also given the IClientAPI_AgileInterface type alongside
            // IClientAPI_Interface.
            var api = HostObject.Of<IClientAPI_Interface>(none, typeof(IClientAPI_AgileInterface));
            // GetDocumentByPath always answers with a document that has no members answered. The
            // client is also given the IProcessLauncher type.
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientAPI"] = a => api,
                ["GetDocumentByPath"] = a => HostObject.Of<IServerDocument>(none),
                ["SendMessage"] = a => { messages.Add(a[0] + " " + a[1]); return null; },
            }, typeof(IProcessLauncher));
        }

        public void Dispose()
        {
            // Both resets undo exactly what the constructor set.
            ConcentratorField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
        }

        /// <summary>
        /// Writes the lines to a uniquely named .edn file in the temp folder, then runs the
        /// document's compile and its document-mode elaboration, in that order.
        /// </summary>
        private static DocumentEDIF Compile(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), "edif167-" + Guid.NewGuid().ToString("N") + ".edn");
            File.WriteAllLines(path, lines);
            // The document is given no owner (null).
            var document = new DocumentEDIF(null, path);
            document.Compile();
            document.Elaborate(RT_Workspace.TCompileMode.eCompile_Document);
            return document;
        }

        /// <summary>
        /// Reads a ConnectiveList by index as a typed sequence. The cast through object lets any T
        /// be requested, and a wrong T throws InvalidCastException only when the sequence is
        /// enumerated.
        /// </summary>
        private static IEnumerable<T> Items<T>(ConnectiveList list) => Enumerable.Range(0, list.Count).Select(i => (T)(object)list[i]);

        [Fact]
        public void A_netlist_s_instances_and_nets_compile_into_the_document_s_parts_and_nets()
        {
            // Two RES instances come from the external PARTS library, and their ports &1 and &2
            // are renamed "1" and "2". Three nets join the top ports and the instance pins.
            var document = Compile(
                "(edif Divider (edifVersion 2 0 0) (edifLevel 0) (keywordMap (keywordLevel 0))",
                "  (status (written (timeStamp 2024 1 2 3 4 5) (program \"Test\")))",
                "  (external PARTS (edifLevel 0) (technology (numberDefinition))",
                "    (cell RES (cellType GENERIC) (view netlist (viewType NETLIST)",
                "      (interface (port (rename &1 \"1\") (direction INOUT)) (port (rename &2 \"2\") (direction INOUT))))))",
                "  (library WORK (edifLevel 0) (technology (numberDefinition))",
                "    (cell DIVIDER (cellType GENERIC) (view netlist (viewType NETLIST)",
                "      (interface (port VIN (direction INPUT)) (port VOUT (direction OUTPUT)))",
                "      (contents",
                "        (instance R1 (viewRef netlist (cellRef RES (libraryRef PARTS))) (property Comment (string \"10k\")))",
                "        (instance R2 (viewRef netlist (cellRef RES (libraryRef PARTS))) (property Comment (string \"1k\")))",
                "        (net VIN (joined (portRef VIN) (portRef &1 (instanceRef R1))))",
                "        (net VOUT (joined (portRef VOUT) (portRef &2 (instanceRef R1)) (portRef &1 (instanceRef R2))))",
                "        (net GND (joined (portRef &2 (instanceRef R2))))))))",
                "  (design DIVIDER (cellRef DIVIDER (libraryRef WORK))))");

            var parts = Items<Part>(document.Parts);
            // Each part is shown as its designator, its cell name (DesignItemID) and its Comment
            // property (PartType), for example "R1 RES 10k".
            Assert.Equal(new[] { "R1 RES 10k", "R2 RES 1k" }, parts.Select(p => $"{p.LogicalDesignator} {p.DesignItemID} {p.PartType}"));
            // Each net becomes its items sorted ordinally, with pins written as designator-ID and
            // ports by ID. For example, VOUT joins port VOUT, R1's pin "2" and R2's pin "1", which
            // gives "R1-2 R2-1 VOUT". Pin IDs are the renamed names, not &1 and &2.
            var nets = Items<Net>(document.Nets).Select(n => string.Join(" ", Items<NetItem>(n.NetItems).Select(i => i is Pin pin ? ((Part)pin.Part).LogicalDesignator + "-" + i.ID : i.ID).OrderBy(s => s, StringComparer.Ordinal))).ToList();
            // GND holds only R2-2, so a net with a single pin is still built.
            Assert.Equal(new[] { "R1-1 VIN", "R1-2 R2-1 VOUT", "R2-2" }, nets.OrderBy(s => s, StringComparer.Ordinal));
        }

        [Fact]
        public void A_bus_port_s_members_join_the_members_of_the_instance_s_bus_pin()
        {
            // IN and D are both two-member arrays. Each net joins one member of the top-level IN
            // with the same member of U1's D.
            var document = Compile(
                "(edif Bus (edifVersion 2 0 0)",
                "  (library WORK",
                "    (cell BUF (view netlist (viewType NETLIST) (interface (port (array (rename D \"D(0:1)\") 2) (direction INPUT)))))",
                "    (cell TOP (view netlist (viewType NETLIST)",
                "      (interface (port (array (rename IN \"IN(0:1)\") 2) (direction INPUT)))",
                "      (contents (instance U1 (viewRef netlist (cellRef BUF)))",
                "        (net N0 (joined (portRef (member IN 0)) (portRef (member D 0) (instanceRef U1))))",
                "        (net N1 (joined (portRef (member IN 1)) (portRef (member D 1) (instanceRef U1))))))))",
                "  (design TOP (cellRef TOP (libraryRef WORK))))");

            // Only pins and ports are kept, and they are not sorted, so "D0 IN0" relies on U1's
            // pin coming before the port within the net. A member is written as its base name
            // followed by its index.
            var joined = Items<Net>(document.Nets).Select(n => string.Join(" ", Items<NetItem>(n.NetItems).Where(i => i is Pin || i is Port).Select(i => i.ID)));
            Assert.Contains("D0 IN0", joined);
            Assert.Contains("D1 IN1", joined);
        }

        [Fact]
        public void A_malformed_netlist_compiles_to_nothing_and_the_text_editor_shows_where_the_reading_stopped()
        {
            // SIDEWAYS is not a direction keyword, so reading stops at this token.
            string badLine = "    (interface (port A (direction SIDEWAYS)))))))";
            // The file is left unclosed after three lines, and the bad line is the third.
            var document = Compile(
                "(edif Broken (edifVersion 2 0 0)",
                "  (library WORK (cell TOP (view netlist (viewType NETLIST)",
                badLine);

            // A failed read leaves the document with no parts.
            Assert.Equal(0, document.Parts.Count);
            // Exactly one message is sent, and it is the text editor's cross-probe.
            var probe = Assert.Single(messages);
            Assert.StartsWith("TEXTEDIT:CrossProbeNotify", probe);
            // Lines are counted from zero, so the third line written is LineNumber=2.
            Assert.Contains("LineNumber=2", probe);
            // The column is the zero-based index where the token starts. Counting 4 spaces,
            // "(interface " (11), "(port " (6), "A " (2) and "(direction " (11) gives
            // ColumnNumber=34.
            Assert.Contains("ColumnNumber=" + badLine.IndexOf("SIDEWAYS"), probe);
        }

        [Fact]
        public void Ports_declared_without_a_direction_are_read_into_the_document()
        {
            // Neither RES's ports A and B nor TOP's port IN has a direction clause.
            var document = Compile(
                "(edif NoDirection (edifVersion 2 0 0)",
                "  (library WORK",
                "    (cell RES (view netlist (viewType NETLIST) (interface (port A) (port B))))",
                "    (cell TOP (view netlist (viewType NETLIST)",
                "      (interface (port IN))",
                "      (contents (instance R1 (viewRef netlist (cellRef RES)))",
                "        (net IN (joined (portRef IN) (portRef A (instanceRef R1))))))))",
                "  (design TOP (cellRef TOP (libraryRef WORK))))");

            // The instance is still built as part R1.
            Assert.Equal(new[] { "R1" }, Items<Part>(document.Parts).Select(p => p.LogicalDesignator));
            // Keeps only pins and ports within each net and sorts them ordinally.
            var nets = Items<Net>(document.Nets).Select(n => string.Join(" ", Items<NetItem>(n.NetItems).Where(i => i is Pin || i is Port).Select(i => i.ID).OrderBy(s => s, StringComparer.Ordinal)));
            // Net IN joins port IN and R1's pin A. Sorted ordinally, A comes before IN.
            Assert.Contains("A IN", nets);
        }

        [Fact]
        public void Two_instances_of_a_cell_keep_their_bus_pins_members_apart()
        {
            // Two instances of the same BUF cell, where member 0 of each instance's D goes to a
            // different net.
            var document = Compile(
                "(edif TwoBuffers (edifVersion 2 0 0)",
                "  (library WORK",
                "    (cell BUF (view netlist (viewType NETLIST) (interface (port (array (rename D \"D(0:1)\") 2) (direction INPUT)))))",
                "    (cell TOP (view netlist (viewType NETLIST)",
                "      (interface (port A (direction INPUT)) (port B (direction INPUT)))",
                "      (contents (instance U1 (viewRef netlist (cellRef BUF))) (instance U2 (viewRef netlist (cellRef BUF)))",
                "        (net A (joined (portRef A) (portRef (member D 0) (instanceRef U1))))",
                "        (net B (joined (portRef B) (portRef (member D 0) (instanceRef U2))))))))",
                "  (design TOP (cellRef TOP (libraryRef WORK))))");

            // Keeps only the ports of each net and drops nets that have none. If U1 and U2 shared
            // their D members, nets A and B would merge into one string "A B".
            var ports = Items<Net>(document.Nets).Select(n => string.Join(" ", Items<NetItem>(n.NetItems).OfType<Port>().Select(p => p.ID).OrderBy(s => s, StringComparer.Ordinal))).Where(s => s.Length > 0);
            Assert.DoesNotContain("A B", ports);
        }
    }
}
