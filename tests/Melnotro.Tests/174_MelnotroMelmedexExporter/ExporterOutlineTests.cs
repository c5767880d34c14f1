/*
 * Drives the exporter's outline conversions with host board objects built from dictionaries that
 * map member names to handlers, so each object answers only what the conversion asks. Shapes go
 * from board units, 10000 per mil, to database PolygonData and ArcData. One database polygon with
 * a void also comes back through a contour factory that records every point it is given. That
 * import reads the static MelmedexHelper.OriginX, which the case sets and restores; the
 * MelmedexHelper collection keeps such cases from running at the same time.
 */
extern alias melmedexexporter;

using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using melmedexexporter::Melnotro.Melmedex.Exporter;
using Melmedex.Ansoft.Edb.Cell.Primitive;
using Melmedex.Ansoft.Edb.Geometry;
using Melmedex.Ansoft.Edb.Utility;
using RT_PCB;
using Xunit;

namespace Melnotro.Tests.MelmedexExporter
{
    /// <summary>
    /// Outlines between the board and the database: a region's arcs, a fill's rotated rectangle and
    /// a full circle written as polygons and arcs, a polygon with a void read back onto the board.
    /// </summary>
    [Collection("MelmedexHelper")]
    public class ExporterOutlineTests
    {
        /// <summary>
        /// Board units per mil, so 10 mil is 100000.
        /// </summary>
        private const int Mil = 10000;

        /// <summary>
        /// A shorthand for HostObject.Of; more passes extra interface types along, as the fill
        /// below does with IPCB_RectangularPrimitive.
        /// </summary>
        private static T Of<T>(Dictionary<string, Func<object[], object>> members, params Type[] more) => HostObject.Of<T>(members, more);

        /// <summary>
        /// Turns a database length back into board units and divides by Mil, giving mils as a
        /// double that can be rounded or compared.
        /// </summary>
        private static double Mils(Value value) => value.ToPcbCoord() / (double)Mil;

        [Fact]
        public void ARegionsArcAcrossZeroDegreesRunsThroughZeroDegrees()
        {
            // A half-disc of radius 10 mil about the origin, whose arc runs from 350 to 10 degrees.
            double r = 10 * Mil, a1 = 350 * Math.PI / 180, a2 = 10 * Math.PI / 180;
            // The arc segment's vertex is its start at 350 degrees and carries the radius and both
            // angles; the line segment's vertex is the point at 10 degrees. The int casts truncate
            // the coordinates.
            var segments = new[]
            {
                new TPolySegment { Kind = TPolySegmentType.ePolySegmentArc, vx = (int)(r * Math.Cos(a1)), vy = (int)(r * Math.Sin(a1)), Radius = (int)r, Angle1 = 350, Angle2 = 10 },
                new TPolySegment { Kind = TPolySegmentType.ePolySegmentLine, vx = (int)(r * Math.Cos(a2)), vy = (int)(r * Math.Sin(a2)) },
            };
            // Only the segment count and the indexed segment are asked for; a[0] indexes the array
            // above in order.
            var shape = Of<IPCB_PolygonalShape>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_ShapeSegmentCount"] = a => segments.Length,
                ["GetState_ShapeSegment"] = a => segments[(int)a[0]],
            });

            PolygonData polygon = shape.ToPolygonData();

            // One point per segment: the arc is kept as arc data, not yet cut into chords.
            Assert.Equal(2, polygon.Points.Count);
            // Flattening the arc into chords must add points between its two ends.
            var chords = polygon.GetPolygonWithoutArcs(0, Math.PI / 36, 8).Points;
            Assert.True(chords.Count > 2);
            // Every point of the arc lies on the circle's right side, none on the long way round.
            Assert.All(chords, p => Assert.True(Mils(p.X) > 9.8, $"{p.X} {p.Y}"));
        }

        [Fact]
        public void AFillIsItsRotatedRectangleAndAFullCircleGetsTwoEnds()
        {
            // The fill is rotated 90 degrees about the location 100,0 mil; its length of 20 mil
            // runs along its own axis and its width of 10 mil across it.
            var fill = Of<IPCB_Fill>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_Rotation"] = a => 90.0,
                ["GetState_LocationX"] = a => 100 * Mil,
                ["GetState_LocationY"] = a => 0,
                ["GetState_Length"] = a => 20 * Mil,
                ["GetState_Width"] = a => 10 * Mil,
            }, typeof(IPCB_RectangularPrimitive));

            // Rounded to whole mils to ignore the floating-point error of the rotation.
            var corners = fill.ToPolygonData().Points.Select(p => (Math.Round(Mils(p.X)), Math.Round(Mils(p.Y)))).ToList();

            // After turning 90 degrees the 20 mil length lies along y and the 10 mil width along
            // x, centred on the location: x from 95 to 105, y from -10 to 10, with the corners in
            // this order.
            Assert.Equal(new[] { (105.0, -10.0), (95.0, -10.0), (95.0, 10.0), (105.0, 10.0) }, corners);

            // A full circle: the angles run from 0 to 360, and the start point equals the end
            // point.
            var circle = Of<IPCB_Arc>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_Radius"] = a => 10 * Mil,
                ["GetState_StartAngle"] = a => 0.0,
                ["GetState_EndAngle"] = a => 360.0,
                ["GetState_CenterX"] = a => 0,
                ["GetState_CenterY"] = a => 0,
                ["GetState_StartX"] = a => 10 * Mil,
                ["GetState_StartY"] = a => 0,
                ["GetState_EndX"] = a => 10 * Mil,
                ["GetState_EndY"] = a => 0,
            });

            ArcData arc = circle.ToArcData();

            Assert.Equal(RotationDirection.CCW, arc.Direction);
            Assert.Equal("10mil", arc.End.X.ToString());
            // The converted end differs from the start, so the circle does not collapse to a
            // zero-length arc, and the start stays on or above the x axis.
            Assert.NotEqual(arc.End.Y.ToString(), arc.Start.Y.ToString());
            Assert.True(Mils(arc.Start.Y) >= 0);
        }

        [Fact]
        public void APolygonIsReadBackAsItsOutlineAndItsVoidsAsHoles()
        {
            // Builds a closed four-corner square in mils, starting at x and rising from 0.
            PolygonData Square(int x, int size) => new PolygonData(new[]
            {
                new PointData($"{x}mil", "0mil"), new PointData($"{x + size}mil", "0mil"),
                new PointData($"{x + size}mil", $"{size}mil"), new PointData($"{x}mil", $"{size}mil"),
            }, true);
            // A 30 mil outline with a 10 mil void that spans x from 10 to 20 mil.
            var edbPolygon = new Polygon(Square(0, 30));
            edbPolygon.Voids.Add(new Polygon(Square(10, 10)));

            var made = new List<List<(int X, int Y)>>();
            var holes = new List<bool>();
            // Every factory call starts a new recorded list, so made[0] holds the first contour
            // built and made[1] the second; Clear empties only its own list.
            var server = Of<IPCB_ServerInterface>(new Dictionary<string, Func<object[], object>>
            {
                ["PCBContourFactory"] = a =>
                {
                    var points = new List<(int X, int Y)>();
                    made.Add(points);
                    return Of<IPCB_Contour>(new Dictionary<string, Func<object[], object>>
                    {
                        ["Clear"] = b => { points.Clear(); return null; },
                        ["AddPoint"] = b => { points.Add(((int)b[0], (int)b[1])); return null; },
                    });
                },
            });
            // Count reports the contours added so far, so the second fill below sees a polygon
            // that already holds two.
            var boardPolygon = Of<IPCB_GeometricPolygon>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_Count"] = a => holes.Count,
                ["AddContourIsHole"] = a => { holes.Add((bool)a[1]); return a[0]; },
            });

            // OriginX is static, so it is put back in finally and later cases see 0 even when this
            // one fails.
            try
            {
                // The 5 mil origin is added to every imported x: 0 becomes 5, 30 becomes 35, and
                // the void's corner at 10 becomes 15.
                MelmedexHelper.OriginX = 5 * Mil;
                boardPolygon.FillPCBGeometricPolygonFromEDBPolygon(edbPolygon, server);
            }
            finally
            {
                MelmedexHelper.OriginX = 0;
            }

            // The outline is added first as not a hole, then the void as a hole.
            Assert.Equal(new[] { false, true }, holes);
            Assert.Equal(new[] { (5 * Mil, 0), (35 * Mil, 0), (35 * Mil, 30 * Mil), (5 * Mil, 30 * Mil) }, made[0]);
            Assert.Equal((15 * Mil, 0), made[1][0]);
            Assert.Equal(4, made[1].Count);
            // The outline always goes first: a polygon that holds contours is refused.
            Assert.Throws<Exception>(() => boardPolygon.FillPCBGeometricPolygonFromEDBPolygon(edbPolygon, server));
        }
    }
}
