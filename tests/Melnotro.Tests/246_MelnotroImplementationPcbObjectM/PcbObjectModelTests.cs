/*
 * Builds comparison objects through Factory and checks how they are read from host board objects,
 * placed on the board and round-tripped through the JSON serializer. Host objects are stubbed by
 * HostObject.Of. It takes a table from host call names to delegates, and each delegate gets the
 * call's arguments as an object array. The four tests cover separate areas: region geometry with a
 * hole, with track serialization; component-relative placement and group expansion; layer creation
 * and rejected JSON; and writing arc angles back to a host arc. The tests share no state apart
 * from the static helpers Pt, Corner and AssertNear.
 */
using System;
using System.Collections.Generic;
using Melnotro.Implementation.PcbObjectModel;
using Melnotro.Tests.GalroZo;
using Newtonsoft.Json;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_PCB;
using Xunit;

namespace Melnotro.Tests.ImplementationPcbObjectModel
{
    /// <summary>
    /// The comparison object model as the importer and the comparison server build it through the
    /// factory: shapes read from the host's board objects, primitives placed on the board and
    /// inside components, and their JSON round trip.
    /// </summary>
    public class PcbObjectModelTests
    {
        static TCMP_Point Pt(double x, double y) => new TCMP_Point { X = x, Y = y };

        /// <summary>
        /// Host coordinates are stored at 10000 units per mil, so Corner(100, 0) is the host point
        /// (1000000, 0), and the converter must read it back as (100, 0) mils.
        /// </summary>
        static TPolySegment Corner(int x, int y) => new TPolySegment { vx = x * 10000, vy = y * 10000 };

        [Fact]
        public void A_host_region_with_a_hole_is_read_into_mils_and_its_shape_and_a_track_survive_json()
        {
            var corners = new[] { Corner(0, 0), Corner(100, 0), Corner(100, 100), Corner(0, 100) };
            var holeX = new[] { 25, 75, 75, 25, 25 };
            var holeY = new[] { 25, 25, 75, 75, 25 };
            // a[0] is the point index the converter passes to the getters, so each coordinate is
            // fetched by index from holeX and holeY and scaled by 10000 to host units.
            var hole = HostObject.Of<IPCB_Contour>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_Count"] = a => 5,
                ["GetState_PointX"] = a => holeX[(int)a[0]] * 10000,
                ["GetState_PointY"] = a => holeY[(int)a[0]] * 10000,
            });
            var region = HostObject.Of<IPCB_Region>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_ShapeSegmentCount"] = a => 4,
                ["GetState_ShapeSegment"] = a => corners[(int)a[0]],
                ["GetHoleCount"] = a => 1,
                ["GetHole"] = a => hole,
            }, typeof(IPCB_RegionShape));

            // A null client is enough here because reading a region's geometry never goes through
            // a client in this test.
            var shape = Factory.CreateGeometryConverter(null).GetPCBRegionGeometry(region);

            Assert.Equal(2, shape.GetContourCount());
            var outline = shape.GetContour(0).GetSegments();
            Assert.Equal(4, outline.GetCount());
            // Segment 3 is the closing edge, which runs from the last corner (0,100) back to the
            // first corner (0,0).
            Assert.Equal(Pt(0, 100), outline.Get(3).GetStartPoint());
            Assert.Equal(Pt(0, 0), outline.Get(3).GetEndPoint());
            Assert.True(shape.GetContour(1).GetIsHole());
            Assert.Equal(4, shape.GetContour(1).GetSegments().GetCount());
            var bounds = shape.GetBoundingRect();
            // The bounding rectangle is exactly the outline's 0..100 square, because the hole lies
            // inside it and adds nothing.
            Assert.Equal(new TCMP_Rect { MinX = 0, MinY = 0, MaxX = 100, MaxY = 100 }, bounds);

            var serializer = Factory.CreatePCBObjectsSerializer();
            var read = (ICMP_CurvedPolygonGeometry)serializer.Deserialize(serializer.Serialize((ICMP_PCBObject)shape));
            Assert.Equal(2, read.GetContourCount());
            Assert.True(read.GetContour(1).GetIsHole());
            // Hole points (25,25), (75,25), (75,75) give segment 0 from (25,25) to (75,25),
            // segment 1 from (75,25) to (75,75), and segment 2 starting at (75,75).
            Assert.Equal(Pt(75, 75), read.GetContour(1).GetSegments().Get(2).GetStartPoint());
            var points = Factory.CreatePointList();
            points.AddXY(1.5, -2);
            // Point lists have their own serialize and deserialize pair, and the fractional and
            // negative coordinates survive it unchanged.
            Assert.Equal(Pt(1.5, -2), serializer.DeserializePointList(serializer.SerializePointList(points)).Get(0));

            var board = Factory.CreatePCBDocument().GetBoard();
            var net = Factory.CreateNet();
            net.SetName("GND");
            board.GetNets().Add(net);
            var track = Factory.CreateTrack();
            track.SetHandle("7");
            track.SetNet(net);
            track.GetGeometry().SetStartPoint(Pt(10, 20));
            track.GetGeometry().SetEndPoint(Pt(30, 20));
            track.GetGeometry().SetLineWidth(8);
            board.GetPrimitives().Add(track);

            // The track is serialized as it is read back out of the board's primitive list, not
            // through the local variable.
            var readTrack = (ICMP_Track)serializer.Deserialize(serializer.Serialize(board.GetPrimitives().Get(0)));
            Assert.Equal("Track", readTrack.GetObjectKind());
            Assert.Equal("7", readTrack.GetHandle());
            Assert.Equal(Pt(30, 20), readTrack.GetGeometry().GetEndPoint());
            Assert.Equal(8, readTrack.GetGeometry().GetLineWidth());
            // The net link is not written to JSON, so the read track has no net even though the
            // board holds GND.
            Assert.Null(readTrack.GetNet());
            // Deserializing creates a new object with its own Id, while the Handle "7" is carried
            // over.
            Assert.NotEqual(track.GetId(), readTrack.GetId());
        }

        [Fact]
        public void Primitives_inside_a_component_are_placed_through_it_and_groups_expand_to_their_leaves()
        {
            var component = Factory.CreateComponent();
            component.SetLocation(Pt(100, 50));
            component.SetRotation(90);
            var pad = Factory.CreatePad();
            pad.SetLocation(Pt(10, 0));
            pad.SetRotation(30);
            // Setting the parent is what makes the pad's world and local transforms go through the
            // component's location and rotation.
            pad.SetParentObject(component);
            var circle = Factory.CreateCircleGeometry();
            circle.SetRadius(5);
            pad.GetGeometry().SetShape(circle);
            component.GetPrimitives().Add(pad);

            // The local point (10,0) turned by the component's 90 degrees becomes (0,10), and
            // adding the component location (100,50) gives (100,60).
            AssertNear(Pt(100, 60), pad.GetWorldPoint(Pt(0, 0)));
            AssertNear(Pt(2, 0), pad.GetLocalPoint(pad.GetWorldPoint(Pt(2, 0))));
            // The world rotation is the pad's 30 plus the component's 90, which is 120.
            Assert.Equal(120, pad.GetWorldRotation(0), 6);
            // The local rotation of 110 is 110 minus 120, which is -10, and it comes back as 350,
            // wrapped into the 0..360 range.
            Assert.Equal(350, pad.GetLocalRotation(110), 6);
            var rect = component.GetBoundingRect();
            // The pad's circle box, turned by 120 degrees on the board, is bounded by its corners.
            var extent = 5 * (0.5 + Math.Sqrt(3) / 2);
            Assert.Equal(100 - extent, rect.MinX, 6);
            Assert.Equal(60 + extent, rect.MaxY, 6);

            var board = Factory.CreatePrimitiveList();
            var via = Factory.CreateVia();
            board.Add(component);
            board.Add(via);
            var expanded = board.GetExpandedList();
            Assert.Equal(2, expanded.GetCount());
            Assert.Same(pad, expanded.Get(0));
            Assert.Same(via, expanded.Get(1));
            Assert.Equal(2, board.GetCount());
        }

        [Fact]
        public void Layers_are_made_by_kind_and_unknown_kinds_and_objects_are_refused()
        {
            var air = Factory.CreateLayer(TCMP_LayerKind.Air);
            Assert.IsAssignableFrom<ICMP_AirLayer>(air);
            Assert.Equal(TCMP_LayerKind.Air, air.GetLayerKind());
            // An air layer also counts as Dielectric and Physical, but not as Conductive.
            Assert.True(air.GetIsOfKind(TCMP_LayerKind.Dielectric));
            Assert.True(air.GetIsOfKind(TCMP_LayerKind.Physical));
            Assert.False(air.GetIsOfKind(TCMP_LayerKind.Conductive));
            // Unknown has no layer class, so the factory throws instead of returning a layer.
            Assert.Throws<ArgumentException>(() => Factory.CreateLayer(TCMP_LayerKind.Unknown));

            var serializer = Factory.CreatePCBObjectsSerializer();
            Assert.Throws<JsonException>(() => serializer.Deserialize("{\"ObjectKind\":\"Board\"}"));
            Assert.Throws<JsonException>(() => serializer.Deserialize("{\"Handle\":\"1\"}"));
        }

        [Fact]
        public void An_arc_written_back_to_a_host_arc_gets_its_angles_in_degrees()
        {
            // The stub setters record the values the converter writes, so the test can read the
            // angles back afterwards.
            var angles = new Dictionary<string, double>();
            var pcbArc = HostObject.Of<IPCB_Arc>(new Dictionary<string, Func<object[], object>>
            {
                ["SetState_StartAngle"] = a => { angles["start"] = (double)a[0]; return null; },
                ["SetState_EndAngle"] = a => { angles["end"] = (double)a[0]; return null; },
            });
            var arc = Factory.CreateArcGeometry();
            arc.SetCenterPoint(Pt(0, 0));
            arc.SetStartPoint(Pt(10, 0));
            arc.SetEndPoint(Pt(0, 10));

            // Writing an arc back needs a client, so an IClient stub that answers no calls is
            // passed.
            Factory.CreateGeometryConverter(HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>())).SetPCBArcGeometry(pcbArc, arc);

            // Start (10,0) and end (0,10) around centre (0,0) give 0 and 90 degrees, not radians.
            Assert.Equal(0, angles["start"], 6);
            Assert.Equal(90, angles["end"], 6);
        }

        /// <summary>
        /// Positions are compared to 6 decimal places because rotations leave tiny floating-point
        /// residues, such as cos 90° not being exactly zero.
        /// </summary>
        static void AssertNear(TCMP_Point expected, TCMP_Point actual)
        {
            Assert.Equal(expected.X, actual.X, 6);
            Assert.Equal(expected.Y, actual.Y, 6);
        }
    }
}
