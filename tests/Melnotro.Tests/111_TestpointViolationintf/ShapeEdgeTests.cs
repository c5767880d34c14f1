using System;
using ShapeEdge;
using Xunit;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace Melnotro.Tests.TestpointViolationIntf
{
    /// <summary>
    /// The outline edge of the interop layer: two end points and a bulge H, straight or an arc.
    /// </summary>
    public class ShapeEdgeTests
    {
        [Fact]
        public void AnEdgeThroughThreePointsIsTheArcOfTheirCircle()
        {
            var edge = new TShapeEdge(Vector2D(5, 0), Vector2D(-5, 0), Vector2D(0, 5));

            Assert.Equal(5, edge.H, 9);
            var circle = edge.AsCircle();
            Assert.Equal(0, circle.centre.x, 9);
            Assert.Equal(0, circle.centre.y, 9);
            Assert.Equal(5, circle.radius, 9);
            Assert.Equal(0, edge.MidPoint().x, 9);
            Assert.Equal(5, edge.MidPoint().y, 9);
            Assert.Equal(5 * Math.PI, edge.Length(), 6);
            var arc = edge.AsThinArc();
            Assert.Equal(0, arc.Angle1, 9);
            Assert.Equal(180, arc.Angle2, 9);
            Assert.Equal(-5, arc.Ex, 9);

            // The middle point on the other side bows the arc the other way.
            var below = new TShapeEdge(Vector2D(5, 0), Vector2D(-5, 0), Vector2D(0, -5));
            Assert.Equal(-5, below.MidPoint().y, 9);
        }

        [Fact]
        public void BulgeGivesTheArcsMidPointAndRadius()
        {
            // The examples the edge's comments give: chord (0,0)-(10,0), H 2.
            var edge = new TShapeEdge { Pt1 = Vector2D(0, 0), Pt2 = Vector2D(10, 0), H = 2 };
            Assert.Equal(5, edge.MidPoint().x, 9);
            Assert.Equal(-2, edge.MidPoint().y, 9);
            Assert.Equal(7.25, edge.AsCircle().radius, 9);

            var straight = new TShapeEdge(Vector2D(0, 0), Vector2D(6, 8), Vector2D(3, 4));
            Assert.False(straight.IsArc());
            Assert.Equal(10, straight.Length(), 9);
            Assert.Equal(RT_PCB.TPolySegmentType.ePolySegmentLine, straight.AsPolySegment().Kind);
        }
    }
}
