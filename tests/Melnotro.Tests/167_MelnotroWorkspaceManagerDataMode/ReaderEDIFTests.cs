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
    /// The EDIF reader's parts, pins and nets of a netlist document compiled as its project
    /// compiles one document; the host's EDIF tokenizer and client are handed in as in
    /// DocumentEdifTests.
    /// </summary>
    public class ReaderEDIFTests : IDisposable
    {
        private static readonly FieldInfo ConcentratorField = typeof(DelphiServiceConcentrator).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);

        public ReaderEDIFTests()
        {
            var none = new Dictionary<string, Func<object[], object>>();
            var factory = HostObject.Of<IDelphiObjectFactory>(new Dictionary<string, Func<object[], object>> { ["CreateEDIFParser"] = a => new EdifTokenizer() });
            ConcentratorField.SetValue(null,
                HostObject.Of<IWSM_DelphiServiceConcentrator>(new Dictionary<string, Func<object[], object>> { ["DelphiObjectFactory"] = a => factory }));
            var api = HostObject.Of<IClientAPI_Interface>(none, typeof(IClientAPI_AgileInterface));
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientAPI"] = a => api,
                ["GetDocumentByPath"] = a => HostObject.Of<IServerDocument>(none),
            }, typeof(IProcessLauncher));
        }

        public void Dispose()
        {
            ConcentratorField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
        }

        private static DocumentEDIF Compile(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), "edif167-" + Guid.NewGuid().ToString("N") + ".edn");
            File.WriteAllLines(path, lines);
            var document = new DocumentEDIF(null, path);
            document.Compile();
            document.Elaborate(RT_Workspace.TCompileMode.eCompile_Document);
            return document;
        }

        private static IEnumerable<T> Items<T>(ConnectiveList list) => Enumerable.Range(0, list.Count).Select(i => (T)(object)list[i]);

        [Fact]
        public void Ports_declared_without_a_direction_are_read_into_the_document()
        {
            var document = Compile(
                "(edif NoDirection (edifVersion 2 0 0)",
                "  (library WORK",
                "    (cell RES (view netlist (viewType NETLIST) (interface (port A) (port B))))",
                "    (cell TOP (view netlist (viewType NETLIST)",
                "      (interface (port IN))",
                "      (contents (instance R1 (viewRef netlist (cellRef RES)))",
                "        (net IN (joined (portRef IN) (portRef A (instanceRef R1))))))))",
                "  (design TOP (cellRef TOP (libraryRef WORK))))");

            Assert.Equal(new[] { "R1" }, Items<Part>(document.Parts).Select(p => p.LogicalDesignator));
            var nets = Items<Net>(document.Nets).Select(n => string.Join(" ", Items<NetItem>(n.NetItems).Where(i => i is Pin || i is Port).Select(i => i.ID).OrderBy(s => s, StringComparer.Ordinal)));
            Assert.Contains("A IN", nets);
        }

        [Fact]
        public void Two_instances_of_a_cell_keep_their_bus_pins_members_apart()
        {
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

            var ports = Items<Net>(document.Nets).Select(n => string.Join(" ", Items<NetItem>(n.NetItems).OfType<Port>().Select(p => p.ID).OrderBy(s => s, StringComparer.Ordinal))).Where(s => s.Length > 0);
            Assert.DoesNotContain("A B", ports);
        }
    }
}
