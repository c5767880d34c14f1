using System.Collections.Generic;
using Datalib0_intf;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Tests.GalroZo;
using NativeImplementationFactory_intf;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;
using IToolsEntryPoint = Melnotro.Pcb.Tools.EntryPoint_intf.IToolsEntryPoint;

namespace Melnotro.Tests.PcbTools
{
    /// <summary>
    /// The host asking the tools' entry point for a board's net status report: the report the host
    /// writes gets a row per net of the board.
    /// </summary>
    public class ReportJobTests : System.IDisposable
    {
        // The host's client, whose options (none here) set the coordinate texts' digits.
        public ReportJobTests() => DXP.GlobalVars.Client = HostObject.Of<RT_ClientServerInterface.IClient>(new Answers());

        public void Dispose() => DXP.GlobalVars.Client = null;

        // A host implementation that keeps the managed wrapper it is given, as the host's objects do.
        private static T Implementation<T>(Answers more)
        {
            object wrapper = null;
            more["SetManagedWrapper"] = a => { wrapper = a[0]; return null; };
            more["GetOrCreateManagedWrapper"] = a => wrapper;
            return HostObject.Of<T>(more);
        }

        [Fact]
        public void TheNetStatusReportHasARowPerNetByNameWithItsLayerRoutedLengthAndVias()
        {
            var rows = new List<string>();
            string writtenTo = null, title = null;
            var report = HostObject.Of<DatamodelCompatibility_intf.IPCB_DesignerReport>(new Answers
            {
                ["WriteRow"] = a => { rows.Add(string.Join("|", (object[])a[0])); return null; },
                ["WriteToFile"] = a => writtenTo = (string)a[0],
            });
            var nets = new List<Netobj_intf.INetImplementation>();
            var netAnswers = new Queue<Answers>(new[]
            {
                new Answers { ["GetProperty_Name"] = a => "VCC", ["GetState_RoutedLength"] = a => 25000000L, ["GetState_ViaCount"] = a => 3 },
                new Answers { ["GetProperty_Name"] = a => "GND", ["GetState_RoutedLength"] = a => 10000000L, ["GetState_ViaCount"] = a => 0 },
            });
            var boardAnswers = new Answers
            {
                ["FileName"] = a => "Board1.PcbDoc",
                ["GetState_DisplayUnit"] = a => RT_PCB.TUnit.eImperial,
                ["ProcessAllNets"] = a => { nets.ForEach(n => ((IProcPrimitive)a[0]).Invoke((IPrimitiveImplementation)n)); return null; },
            };
            EntryPoint.Instance.SetNativeImplementationFactory(HostObject.Of<INativeImplementationFactory>(new Answers
            {
                ["CreateDatamodelCompatibility"] = a => HostObject.Of<DatamodelCompatibility_intf.IDatamodelCompatibility>(new Answers()),
                ["CreateGlobalVariables"] = a => HostObject.Of<DatamodelCompatibility_intf.IGlobalVariables>(new Answers()),
                ["CreateTools"] = a => HostObject.Of<DatamodelCompatibility_intf.ITools>(new Answers { ["CreateReport"] = a2 => { title = (string)a2[0]; return report; } }),
                ["CreateBoardImplementation"] = a => Implementation<Boardobj_intf.IBoardImplementation>(boardAnswers),
                ["CreateNetImplementation"] = a =>
                {
                    var net = Implementation<Netobj_intf.INetImplementation>(netAnswers.Dequeue());
                    nets.Add(net);
                    return net;
                },
            }));
            var board = new Board();
            new Net();
            new Net();

            ((IToolsEntryPoint)Melnotro.Pcb.Tools.EntryPoint.Instance).ReportNetlistStatus(board.Implementation, "Nets.html", null);

            Assert.Equal("Net Status Report", title);
            Assert.Equal(new[] { "GND|Signal Layers Only|1000mil|0", "VCC|Signal Layers Only|2500mil|3" }, rows);
            Assert.Equal("Nets.html", writtenTo);
        }
    }
}
