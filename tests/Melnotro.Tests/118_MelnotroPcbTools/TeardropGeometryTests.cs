/*
 * Checks the teardrop helpers on small shapes whose answers can be worked out by hand. Curve
 * collects every vertex that IterateOnQuadraticCurve reports for a quadratic curve at step 0.1.
 * The other tests call the control point, arc crossing and projection helpers directly. They then
 * build a whole linear teardrop where a branch meets a track, and finally test the microstripe
 * builder's segment crossing.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Pcb.Tools.Convertors;
using Melnotro.Pcb.Tools.Teardrops;
using Melnotro.Tests.GalroZo;
using Xunit;
using static Melnotro.Pcb.Common.BaseGeometry;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace Melnotro.Tests.PcbTools
{
    /// <summary>
    /// The geometry a teardrop is built from: the fillet curve's vertices, the control point that
    /// bends it, crossings of a track with an arc and a point's foot on a track.
    /// </summary>
    public class TeardropGeometryTests
    {
        private static GeoPointType P(double x, double y) => TeardropUtils.GeoPoint(x, y);

        private static List<TPoint2D> Curve(GeoPointType p0, GeoPointType p1, GeoPointType p2)
        {
            var points = new List<TPoint2D>();
            // The callback's second argument, closing, is not used; every reported point is kept
            // in order.
            TeardropUtils.IterateOnQuadraticCurve(p0, p1, p2, 0.1, (point, closing) => points.Add(point));
            return points;
        }

        [Fact]
        public void TheFilletCurveRunsFromItsStartToItsEndWithVerticesOnlyWhereItBends()
        {
            // Start (0,0), control (1000,0), end (1000,1000): a curve bent through a right angle.
            var bent = Curve(P(0, 0), P(1000, 0), P(1000, 1000));
            Assert.Equal((0.0, 0.0), (bent[0].x, bent[0].y));
            Assert.Equal((1000.0, 1000.0), (bent[bent.Count - 1].x, bent[bent.Count - 1].y));
            Assert.True(bent.Count > 3);
            // Every vertex must lie on a whole-number x coordinate.
            Assert.All(bent, p => Assert.Equal(System.Math.Round(p.x), p.x));

            // A control point on the chord bends nothing: only the two ends are kept.
            Assert.Equal(2, Curve(P(0, 0), P(500, 500), P(1000, 1000)).Count);
        }

        [Fact]
        public void TheControlPointIsWhereTheCircleTangentMeetsTheShiftedTrackElseTheMidpoint()
        {
            // The track runs along the x axis from x 5000 to the pad centre at the origin.
            var track = new LineType { x1 = 5000, y1 = 0, x2 = 0, y2 = 0 };
            var pad = new CircleType { Cx = 0, Cy = 0, Radius = 1000 };

            // The tangent at (500,866) is 0.5x + 0.866y = 1000; on the shifted track y = 700 this
            // gives x = (1000 - 606.2) / 0.5 = 787.6.
            var control = TeardropUtils.GetControlPoint(track, P(3000, 700), P(500, 866), pad);
            Assert.Equal(787.6, control.x, 0);
            Assert.Equal(700, control.y, 6);

            // The tangent at the top of the pad runs along the track: no crossing, the midpoint.
            var parallel = TeardropUtils.GetControlPoint(track, P(3000, 700), P(0, 1000), pad);
            // The midpoint of (3000,700) and (0,1000) is (1500,850).
            Assert.Equal((1500.0, 850.0), (parallel.x, parallel.y));
        }

        [Fact]
        public void ATrackCrossingAnArcKeepsOnlyTheCrossingsOnTheArcInTheFirstSlot()
        {
            var quarter = new ThinArcType { Cx = 0, Cy = 0, Radius = 1000, Angle1 = 0, Angle2 = 90 };
            // The line y = 500 meets the circle at x = ±866; only (866,500), at 30 degrees, lies
            // within the arc's 0 to 90, because (-866,500) is at 150 degrees.
            var line = new LineType { x1 = -2000, y1 = 500, x2 = 2000, y2 = 500 };

            Assert.Equal(1, TeardropUtils.GetLineAndArcIntersections(line, quarter, out var first, out _));
            Assert.Equal(866, first.x, 0);
            Assert.Equal(500, first.y, 6);

            // At y = -500 the crossings lie at 210 and 330 degrees, both outside the arc, so the
            // count is 0.
            var below = new LineType { x1 = -2000, y1 = -500, x2 = 2000, y2 = -500 };
            Assert.Equal(0, TeardropUtils.GetLineAndArcIntersections(below, quarter, out _, out _));
        }

        [Fact]
        public void APointsFootOnATrackCountsOnTheSegmentOnlyWithinItsTolerance()
        {
            var track = new LineType { x1 = 0, y1 = 0, x2 = 1000, y2 = 0 };

            // The foot of (500,300) on the x axis is (500,0), inside the segment.
            Assert.True(TeardropUtils.TryGetPointProjectionOnLine(P(500, 300), track, true, out var foot));
            Assert.Equal((500.0, 0.0), (System.Math.Round(foot.x, 6), System.Math.Round(foot.y, 6)));
            // A foot at x 1050, 50 past the end, still counts, but one at 1200, 200 past the end,
            // does not; with the flag false the same point is accepted, so the flag is what limits
            // the foot to the segment and its tolerance.
            Assert.True(TeardropUtils.TryGetPointProjectionOnLine(P(1050, 300), track, true, out _));
            Assert.False(TeardropUtils.TryGetPointProjectionOnLine(P(1200, 300), track, true, out _));
            Assert.True(TeardropUtils.TryGetPointProjectionOnLine(P(1200, 300), track, false, out _));
        }

        [Fact]
        public void ABranchJoiningATrackGetsATeardropFromItsSidesToTheTracksNearSide()
        {
            // Installs the host's native services process-wide before the contour is made.
            Melnotro.Pcb.Common.NativeServices.SetServices(new Host.Pcb.HostNativeServices());
            var options = HostObject.Of<RT_PCB.ITeardropOptions>(new Dictionary<string, System.Func<object[], object>>
            {
                ["GetState_Style"] = a => RT_PCB.TTeardropStyleEx.RT_Teardrop_Style_Linear,
                ["GetState_SizePercentArray"] = a => new RT_PCB.TTeardropObjectSize { Length = 300, Width = 100 },
            });
            // The track lies along y = 5000 from x 4000 to 6000, the branch leaves it upward at x
            // 5000, and both are 100 wide.
            var track = new LineType { x1 = 4000, y1 = 5000, x2 = 6000, y2 = 5000 };
            var branch = new LineType { x1 = 5000, y1 = 5000, x2 = 5000, y2 = 6000 };

            var fillet = TeardropContourMaker.TTeardropContourMaker.LineToLineContour(track, branch, 100, options).Single();

            // The vertices in order: the branch's left side (x 4950) 300 above the track's centre
            // line, the track's near edge (y 5050) 300 left of the joint, then 300 right of it,
            // then the branch's right side (x 5050).
            Assert.Equal(new[] { (4950.0, 5300.0), (4700.0, 5050.0), (5300.0, 5050.0), (5050.0, 5300.0) },
                Enumerable.Range(0, fillet.Count()).Select(i => (fillet.GetVertex(i).x, fillet.GetVertex(i).y)));
        }

        // The microstripe's mitre lines: a crossing counts only where it lies on both segments.
        [Fact]
        public void AMitreLineCrossesASegmentOnlyWithinBoth()
        {
            var edge = new LineType { x1 = 0, y1 = 0, x2 = 10, y2 = 0 };
            var p = new GeoPointType();

            // The line from (-10,-8) rises 0.5 per unit and reaches y = 0 at x = 6, which lies
            // inside both segments.
            Assert.True(MicrostripeBuilder.TMicrostripe.LinesIntersect(edge, new LineType { x1 = -10, y1 = -8, x2 = 10, y2 = 2 }, ref p));
            Assert.Equal((6.0, 0.0), (System.Math.Round(p.x, 6), System.Math.Round(p.y, 6)));
            // The vertical line x = 5 would meet the edge's line at (5,0), but that point is
            // outside its own segment, which starts at y 1.
            Assert.False(MicrostripeBuilder.TMicrostripe.LinesIntersect(edge, new LineType { x1 = 5, y1 = 1, x2 = 5, y2 = 5 }, ref p));
        }
    }
}
