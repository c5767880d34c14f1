/*
 * Tests three pieces of the wiring diagram. The first is the connection graph, which joins pins
 * through wires and a splice pin and loses that join when a wire is removed. The second is the
 * partial wires collector, which gathers the wire pieces named by breaks, matching their text
 * without regard to case, into one compound wire that keeps the vaulted piece's GUIDs. The third
 * is the data model updater, which finds a data object's owner and invalidates it. Wires come from
 * fresh data-model objects whose end vertices name the connected objects by unique id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.DesignUtils;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Model.ConsistencyStrategy;
using Melnotro.Tests.GalroZo;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.HarWiringDiagram
{
    /// <summary>
    /// The wiring diagram's nets: wires read from the data model join the pins their ends name.
    /// </summary>
    public class HarWiringDiagramTests
    {
        /// <summary>
        /// Sets the standalone context and initialises the model once, before any data-model object
        /// is created.
        /// </summary>
        static HarWiringDiagramTests()
        {
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

        /// <summary>
        /// The end ids are the unique ids of the pins the wire joins. The two points give a
        /// straight 1000-unit segment.
        /// </summary>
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
            // S serves as a splice: W1 runs from A to S and W2 from S to B, while C has no wire at
            // all.
            foreach (var pin in new[] { "A", "S", "B", "C" })
                graph.RegisterPin(new Layer2Id(pin));
            var w1 = Wire("W1", "A", "S");
            var w2 = Wire("W2", "S", "B");
            graph.RegisterWire(w1);
            graph.RegisterWire(w2);

            Assert.True(graph.ArePinsConnected(new Layer2Id("A"), new Layer2Id("B")));
            Assert.False(graph.ArePinsConnected(new Layer2Id("A"), new Layer2Id("C")));
            // Ordering by id makes the check independent of the order in which the graph returns
            // the wires.
            Assert.Equal(new[] { w1, w2 }, graph.GetWiresInNet(new Layer2Id("A"), new Layer2Id("B")).OrderBy(w => w.Id.ToString()));

            // Removing W2 leaves only W1, so A still reaches S but no longer reaches B.
            graph.RemoveWire(w2.Id);
            graph.Prepare();

            Assert.False(graph.ArePinsConnected(new Layer2Id("A"), new Layer2Id("B")));
            Assert.True(graph.ArePinsConnected(new Layer2Id("A"), new Layer2Id("S")));
        }

        [Fact]
        public void Wire_pieces_joined_by_breaks_named_in_another_case_form_one_wire_keeping_the_vault_identity()
        {
            var model = Melnotro.Sch.DataModel.SchDataModel.Instance;
            var diagramData = (ISchDataHarnessWiringDiagram)model.CreateDataModelObject(null, TObjectId.eHarnessWiringDiagram);
            diagramData.SetDisplayUnit(TUnit.eMetric);
            var diagram = new HarnessWiringDiagram(Layer2Id.Create(), diagramData, new IdGenerator(), @"C:\harness\Main.WirDoc");
            // Each piece is added to the diagram as it is built. Both pieces carry designator W1,
            // and each sets its vault, item and revision GUIDs to one shared value.
            HarnessWire Piece(string id, string end1, string end2, string designItemId, string item)
            {
                var data = (ISchDataHarnessWire)model.CreateDataModelObject(null, TObjectId.eHarnessWire);
                data.EndVertex1ConnectedObjectUniqueId = end1;
                data.EndVertex2ConnectedObjectUniqueId = end2;
                data.GetDesignator().SetText("W1");
                data.SetDesignItemId(designItemId);
                data.SetVaultGUID(item);
                data.SetItemGUID(item);
                data.SetRevisionGUID(item);
                var wire = new HarnessWire(new Layer2Id(id), data, new[] { new Point(0, 0), new Point(1000, 0) });
                diagram.AddObject(wire);
                return wire;
            }
            // A break's text names the wire, and its connected wire id ties it to one piece.
            HarnessWireBreak Break(string id, string text, string wireId)
            {
                var data = (ISchDataHarnessWireBreak)model.CreateDataModelObject(null, TObjectId.eHarnessWireBreak);
                data.SetText(text);
                data.ConnectedWireUniqueId = wireId;
                var wireBreak = new HarnessWireBreak(new Layer2Id(id), data);
                diagram.AddObject(wireBreak);
                return wireBreak;
            }
            // P1 and P2 are no-connect objects that act as the outer ends of the two pieces.
            foreach (var end in new[] { "P1", "P2" })
                diagram.AddObject(new HarnessNoConnect(new Layer2Id(end), (ISchDataHarnessNoConnect)model.CreateDataModelObject(null, TObjectId.eHarnessNoConnect)));
            // The first piece is in the vault; the second is not and has the lower design item id.
            var first = Piece("A", "P1", "B1", "WIRE-2", "V1");
            var second = Piece("B", "B2", "P2", "WIRE-1", "");
            // The break texts "w1" and "W1" differ only in case.
            diagram.PartialWiresCollector.CollectChanges(new[] { Break("B1", "w1", "A"), Break("B2", "W1", "B") }
                .Select(wireBreak => new ChangeData<HarnessWireBreak>(null, wireBreak)));

            // Asking for "w1" returns both pieces, so break names match regardless of case.
            Assert.Equal(new[] { first, second }, diagram.PartialWiresCollector.GetWires("w1").OrderBy(w => w.Id.ToString()));
            // The merged wire takes V1 from the vaulted piece, even though the other piece has the
            // lower design item id, WIRE-1.
            var compound = Assert.Single(diagram.PartialWiresCollector.GetCompoundWires());
            Assert.Equal("V1", compound.DataObject.GetItemGUID());
            Assert.Equal("V1", compound.DataObject.GetVaultGUID());
        }

        [Fact]
        public void Without_a_robot_manager_a_changed_object_still_reaches_its_owner()
        {
            // A container from the provider's own builder is set before the updater is made.
            Melnotro.Sch.Base.Utils.IoCProvider.SetOrUpdateContainer(Melnotro.Sch.Base.Utils.IoCProvider.GetBuilder());
            var invalidated = 0;
            // The owner fake counts GraphicallyInvalidate calls and also presents
            // ISch_BasicContainer.
            var owner = HostObject.Of<SCHInterfaces.IGraphicalObject>(new Dictionary<string, Func<object[], object>>
            {
                ["GraphicallyInvalidate"] = _ => { invalidated++; return null; },
            }, typeof(ISch_BasicContainer));
            var data = HostObject.Of<ISchDataGraphicalObject>(new Dictionary<string, Func<object[], object>> { ["GetOwner"] = _ => owner });

            // GetOwner returns the owner given by the data object's GetOwner.
            Assert.Same(owner, new HarnessWiringDiagramDataModelUpdater().GetOwner(data));
            // It also invalidates that owner exactly once.
            Assert.Equal(1, invalidated);
        }
    }
}
