using System.Linq;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.DesignUtils;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.HarWiringDiagram
{
    /// <summary>
    /// The wiring diagram's nets: wires read from the data model join the pins their ends name.
    /// </summary>
    public class HarWiringDiagramTests
    {
        static HarWiringDiagramTests()
        {
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

        private static HarnessWire Wire(string id, string end1, string end2)
        {
            var data = (ISchDataHarnessWire)Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, TObjectId.eHarnessWire);
            data.EndVertex1ConnectedObjectUniqueId = end1;
            data.EndVertex2ConnectedObjectUniqueId = end2;
            return new HarnessWire(new Layer2Id(id), data, new[] { new Point(0, 0), new Point(1000, 0) });
        }

        [Fact]
        public void Pins_joined_through_a_splice_are_one_net_until_a_wire_is_removed()
        {
            var graph = new HarnessWiringDiagramConnectionGraph();
            foreach (var pin in new[] { "A", "S", "B", "C" })
                graph.RegisterPin(new Layer2Id(pin));
            var w1 = Wire("W1", "A", "S");
            var w2 = Wire("W2", "S", "B");
            graph.RegisterWire(w1);
            graph.RegisterWire(w2);

            Assert.True(graph.ArePinsConnected(new Layer2Id("A"), new Layer2Id("B")));
            Assert.False(graph.ArePinsConnected(new Layer2Id("A"), new Layer2Id("C")));
            Assert.Equal(new[] { w1, w2 }, graph.GetWiresInNet(new Layer2Id("A"), new Layer2Id("B")).OrderBy(w => w.Id.ToString()));

            graph.RemoveWire(w2.Id);
            graph.Prepare();

            Assert.False(graph.ArePinsConnected(new Layer2Id("A"), new Layer2Id("B")));
            Assert.True(graph.ArePinsConnected(new Layer2Id("A"), new Layer2Id("S")));
        }
    }
}
