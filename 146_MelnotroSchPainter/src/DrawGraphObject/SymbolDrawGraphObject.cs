/*
 * Draws one schematic symbol's glyph as vector geometry built from fixed offsets around the
 * symbol's location. DrawSymbolGraphics builds a single pen and a single brush. The pen comes from
 * the symbol's line-width state and color, and the brush from the sheet surface color. It then
 * pushes a mirror transform and a 90-degree rotation transform built from the location, and
 * switches on the glyph kind to exactly one shape method. Each shape method places hard-coded
 * points, all multiples of 100000 away from the location, and emits them through the base class's
 * DrawLines, DrawPolygon, FillPolygon or DrawArc. Everything runs inside the scale transform
 * pushed by DoDraw, which also passes the scale down so the stroke width can be compensated.
 */
using Melnotro.Edp.Drawing;
using Melnotro.Edp.Schematic;
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.TextDrawingExport;
using Melnotro.Sch.Painter.Extensions;
using DrawLib;
using Dxp.Deeds.EDA.SHG.DrawLayer;
using Dxp.Deeds.EDA.SHG.Geometry;
using Dxp.Schematic.Drawing;
using Rt_Schematic;
using SCHInterfaces;
using System.Drawing;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public partial class SymbolDrawGraphObject : DrawGraphObjectBase
    {
        /// <summary>
        /// Two filled triangles side by side with their bases facing each other across a 100000
        /// gap. The first has its tip at the location and its base at X+600000, spanning Y±200000.
        /// The second has its base at X+700000 and its tip at X+1300000, so the whole mark is
        /// 1300000 wide and centered on Y.
        /// </summary>
        private void DrawSymbolBidirectionalSignalFlow(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 600000, loc.Y + 200000),
                new Point(loc.X, loc.Y),
                new Point(loc.X + 600000, loc.Y - 200000)
            };
            // The fill is drawn before the outline so that the surface-colored fill cannot paint
            // over the pen stroke. Every filled triangle in this class uses the same
            // fill-then-outline order.
            base.FillPolygon(context, brush, array);
            base.DrawPolygon(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X + 700000, loc.Y + 200000),
                new Point(loc.X + 700000, loc.Y - 200000),
                new Point(loc.X + 1300000, loc.Y)
            };
            base.FillPolygon(context, brush, array);
            base.DrawPolygon(context, pen, array);
        }

        /// <summary>
        /// A single filled triangle whose tip sits on the location and whose base lies 600000
        /// toward negative X, spanning Y±200000. The whole shape therefore lies on the negative-X
        /// side of the location.
        /// </summary>
        private void DrawSymbolLeftRightSignalFlow(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y),
                new Point(loc.X - 600000, loc.Y + 200000),
                new Point(loc.X - 600000, loc.Y - 200000)
            };
            base.FillPolygon(context, brush, array);
            base.DrawPolygon(context, pen, array);
        }

        /// <summary>
        /// Outlines a diamond with a 200000 half-width centered on the location. The fifth point
        /// repeats the first so that DrawLines closes the outline. The brush is not used.
        /// </summary>
        private void DrawSymbolOpenCircuitOutput(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 200000, loc.Y),
                new Point(loc.X, loc.Y + 200000),
                new Point(loc.X - 200000, loc.Y),
                new Point(loc.X, loc.Y - 200000),
                new Point(loc.X + 200000, loc.Y)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// Two filled triangles stacked between Y and Y+800000, so the location is their lower-left
        /// reference rather than their center. The first has its tip at (X, Y+400000) and its base
        /// at X+1200000. The second has its base at X+1400000 and its tip at X+2600000, leaving a
        /// 200000 gap between them.
        /// </summary>
        private void DrawSymbolInputOutput(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 1200000, loc.Y),
                new Point(loc.X, loc.Y + 400000),
                new Point(loc.X + 1200000, loc.Y + 800000)
            };
            base.FillPolygon(context, brush, array);
            base.DrawPolygon(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X + 1400000, loc.Y),
                new Point(loc.X + 2600000, loc.Y + 400000),
                new Point(loc.X + 1400000, loc.Y + 800000)
            };
            base.FillPolygon(context, brush, array);
            base.DrawPolygon(context, pen, array);
        }

        /// <summary>
        /// One open polyline: a shaft from the location to X+600000, then a closed arrowhead 600000
        /// high whose tip is at X+1200000. The last point returns to the shaft end to close the
        /// head. The arrowhead points toward positive X.
        /// </summary>
        private void DrawSymbolShiftLeft(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y),
                new Point(loc.X + 600000, loc.Y),
                new Point(loc.X + 600000, loc.Y + 300000),
                new Point(loc.X + 1200000, loc.Y),
                new Point(loc.X + 600000, loc.Y - 300000),
                new Point(loc.X + 600000, loc.Y)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// The same layout as DrawSymbolOrGate with an extra back curve. It draws two 2800000 arcs
        /// at X-1500000 and X-2000000, 500000 apart. The top and bottom edges at Y±2000000 run from
        /// X+500000 to X+3500000, which shifts the body 500000 further along X than the OR gate.
        /// The input stubs at Y±1000000 stay at X..X+600000.
        /// </summary>
        private void DrawSymbolXorGate(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            base.DrawArc(context, pen, loc.X - 1500000, loc.Y, 2800000, 2800000, 315f, 45f);
            base.DrawArc(context, pen, loc.X - 2000000, loc.Y, 2800000, 2800000, 315f, 45f);
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 500000, loc.Y + 2000000),
                new Point(loc.X + 3500000, loc.Y + 2000000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X + 500000, loc.Y - 2000000),
                new Point(loc.X + 3500000, loc.Y - 2000000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 1000000),
                new Point(loc.X + 600000, loc.Y + 1000000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y - 1000000),
                new Point(loc.X + 600000, loc.Y - 1000000)
            };
            base.DrawLines(context, pen, array);
            // The two 4000000 arcs anchored at the ends of the top and bottom edges form the front
            // of the body. Their start and end angle arguments are copied exactly from the OR
            // gate, so the two front shapes stay identical apart from the X shift.
            base.DrawArc(context, pen, loc.X + 3500000, loc.Y - 2000000, 4000000, 4000000, 30f, 90f);
            base.DrawArc(context, pen, loc.X + 3500000, loc.Y + 2000000, 4000000, 4000000, 270f, 330f);
        }

        /// <summary>
        /// OR-gate outline: one 2800000 back arc anchored at X-2000000. The top and bottom edges at
        /// Y±2000000 run from X to X+3000000. Two input stubs 600000 long sit at Y±1000000, and two
        /// 4000000 arcs start from the ends of the top and bottom edges.
        /// </summary>
        private void DrawSymbolOrGate(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            base.DrawArc(context, pen, loc.X - 2000000, loc.Y, 2800000, 2800000, 315f, 45f);
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 2000000),
                new Point(loc.X + 3000000, loc.Y + 2000000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y - 2000000),
                new Point(loc.X + 3000000, loc.Y - 2000000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 1000000),
                new Point(loc.X + 600000, loc.Y + 1000000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y - 1000000),
                new Point(loc.X + 600000, loc.Y - 1000000)
            };
            base.DrawLines(context, pen, array);
            base.DrawArc(context, pen, loc.X + 3000000, loc.Y - 2000000, 4000000, 4000000, 30f, 90f);
            base.DrawArc(context, pen, loc.X + 3000000, loc.Y + 2000000, 4000000, 4000000, 270f, 330f);
        }

        /// <summary>
        /// Closed triangle outline with its vertical base at X, running from Y-2000000 to
        /// Y+2000000, and its tip at X+4000000 on the center line. The fourth point repeats the
        /// first so that DrawLines closes the shape.
        /// </summary>
        private void DrawSymbolInvertor(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 2000000),
                new Point(loc.X, loc.Y - 2000000),
                new Point(loc.X + 4000000, loc.Y),
                new Point(loc.X, loc.Y + 2000000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// A three-sided box 4000000 tall: from (X+4000000, Y+2000000) back to X, down to Y-2000000
        /// and out again to X+4000000. The 2000000 arc anchored at (X+4000000, Y) is drawn on the
        /// box's open side.
        /// </summary>
        private void DrawSymbolAndGate(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            base.DrawArc(context, pen, loc.X + 4000000, loc.Y, 2000000, 2000000, 270f, 90f);
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 4000000, loc.Y + 2000000),
                new Point(loc.X, loc.Y + 2000000),
                new Point(loc.X, loc.Y - 2000000),
                new Point(loc.X + 4000000, loc.Y - 2000000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// Four separate strokes. Two horizontal lines sit at Y (from X-200000 to X+300000) and at
        /// Y+200000 (from X to X+500000). Two parallel slanted lines each rise 400000 over 300000,
        /// starting at X-100000 and X+100000. The orientation argument is accepted here but is not
        /// read; rotation is already handled by the transform pushed in DrawSymbolGraphics.
        /// </summary>
        private void DrawSymbolDigitalSignalIn(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc, TRotationBy90 orientation)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X - 200000, loc.Y),
                new Point(loc.X + 300000, loc.Y)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 200000),
                new Point(loc.X + 500000, loc.Y + 200000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X - 100000, loc.Y - 100000),
                new Point(loc.X + 200000, loc.Y + 300000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X + 100000, loc.Y - 100000),
                new Point(loc.X + 400000, loc.Y + 300000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// The open-emitter diamond with two bars. The diamond is 800000 square, has its center at
        /// (X+400000, Y+400000) and is closed by repeating its first point. One bar runs along its
        /// top edge at Y+800000 and a second runs through its middle at Y+400000. The middle bar is
        /// the only difference from DrawSymbolOpenEmitter.
        /// </summary>
        private void DrawSymbolOpenEmitterPullDown(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 400000, loc.Y),
                new Point(loc.X + 800000, loc.Y + 400000),
                new Point(loc.X + 400000, loc.Y + 800000),
                new Point(loc.X, loc.Y + 400000),
                new Point(loc.X + 400000, loc.Y)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 800000),
                new Point(loc.X + 800000, loc.Y + 800000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 400000),
                new Point(loc.X + 800000, loc.Y + 400000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// The same closed 800000 diamond as the open-collector shapes, but with a single
        /// full-width bar at Y+800000 instead of at Y. The four diamond glyphs differ only in which
        /// bars they add.
        /// </summary>
        private void DrawSymbolOpenEmitter(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 400000, loc.Y),
                new Point(loc.X + 800000, loc.Y + 400000),
                new Point(loc.X + 400000, loc.Y + 800000),
                new Point(loc.X, loc.Y + 400000),
                new Point(loc.X + 400000, loc.Y)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 800000),
                new Point(loc.X + 800000, loc.Y + 800000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// The closed 800000 diamond with a bar at Y, the edge through the location, plus a middle
        /// bar at Y+400000. This is DrawSymbolOpenCollector with the extra middle bar.
        /// </summary>
        private void DrawSymbolOpenCollectorPullUp(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 400000, loc.Y),
                new Point(loc.X + 800000, loc.Y + 400000),
                new Point(loc.X + 400000, loc.Y + 800000),
                new Point(loc.X, loc.Y + 400000),
                new Point(loc.X + 400000, loc.Y)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y),
                new Point(loc.X + 800000, loc.Y)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 400000),
                new Point(loc.X + 800000, loc.Y + 400000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// One open seven-point polyline that starts at (X+200000, Y+200000), moves to the
        /// negative-X side and ends at (X+200000, Y-300000). It is not closed; the first and last
        /// points differ.
        /// </summary>
        private void DrawSymbolSigma(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 200000, loc.Y + 200000),
                new Point(loc.X + 100000, loc.Y + 300000),
                new Point(loc.X - 300000, loc.Y + 300000),
                new Point(loc.X - 200000, loc.Y),
                new Point(loc.X - 400000, loc.Y - 400000),
                new Point(loc.X + 100000, loc.Y - 400000),
                new Point(loc.X + 200000, loc.Y - 300000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// An open chevron with its vertex on the location and arms reaching X+1200000 at Y±600000.
        /// A second line from (X, Y-200000) to (X+1200000, Y-800000) has the same slope of -600000
        /// over 1200000 as the lower arm, so it runs parallel to that arm, 200000 below it.
        /// </summary>
        private void DrawSymbolLessEqual(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 1200000, loc.Y + 600000),
                new Point(loc.X, loc.Y),
                new Point(loc.X + 1200000, loc.Y - 600000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y - 200000),
                new Point(loc.X + 1200000, loc.Y - 800000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// The mirror of DrawSymbolLessEqual: the vertex is at X+1200000 and the arms open back to
        /// X at Y±600000. The extra line from (X, Y-800000) to (X+1200000, Y-200000) rises 600000
        /// over 1200000, which is parallel to the lower arm and 200000 below it.
        /// </summary>
        private void DrawSymbolGreaterEqual(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 600000),
                new Point(loc.X + 1200000, loc.Y),
                new Point(loc.X, loc.Y - 600000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y - 800000),
                new Point(loc.X + 1200000, loc.Y - 200000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// A top bar at Y+400000 from X-400000 to X+500000, a slightly slanted leg dropping from
        /// X-200000 to Y-500000, and a 900000 arc anchored at (X+1200000, Y+200000). All three are
        /// stroked separately.
        /// </summary>
        private void DrawSymbolPiSymbol(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X - 400000, loc.Y + 400000),
                new Point(loc.X + 500000, loc.Y + 400000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X - 200000, loc.Y + 400000),
                new Point(loc.X - 300000, loc.Y - 500000)
            };
            base.DrawLines(context, pen, array);
            base.DrawArc(context, pen, loc.X + 1200000, loc.Y + 200000, 900000, 900000, 173f, 244f);
        }

        /// <summary>
        /// A single slanted line from (X, Y+600000) down to (X+1200000, Y). It is the hypotenuse of
        /// the triangle that DrawSymbolActiveLowInput closes.
        /// </summary>
        private void DrawSymbolActiveLowOutput(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 600000),
                new Point(loc.X + 1200000, loc.Y)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// Open zigzag between X+100000 and X+300000, climbing from Y to Y+600000. Its outermost
        /// point is at (X+300000, Y+300000) and the path is symmetric about that height.
        /// </summary>
        private void DrawSymbolGroupBinary(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 100000, loc.Y),
                new Point(loc.X + 200000, loc.Y + 100000),
                new Point(loc.X + 200000, loc.Y + 200000),
                new Point(loc.X + 300000, loc.Y + 300000),
                new Point(loc.X + 200000, loc.Y + 400000),
                new Point(loc.X + 200000, loc.Y + 500000),
                new Point(loc.X + 100000, loc.Y + 600000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// A bracket 300000 deep and 2200000 tall, centered on Y. Its open side faces the
        /// location's X, and its back edge is at X+300000.
        /// </summary>
        private void DrawSymbolGroupLine(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 1100000),
                new Point(loc.X + 300000, loc.Y + 1100000),
                new Point(loc.X + 300000, loc.Y - 1100000),
                new Point(loc.X, loc.Y - 1100000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// A 2000000 horizontal line from the location, with a 400000 vertical tick centered on Y
        /// at each end. The ticks are drawn first and last; the order does not affect the result.
        /// </summary>
        private void DrawSymbolDelay(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 200000),
                new Point(loc.X, loc.Y - 200000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y),
                new Point(loc.X + 2000000, loc.Y)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X + 2000000, loc.Y + 200000),
                new Point(loc.X + 2000000, loc.Y - 200000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// Closed seven-point loop that starts and ends at the location and spans 1600000 along X
        /// and 800000 along Y. Its two vertical edges are at X+400000 and X+1200000. The
        /// orientation argument is not read; the rotation comes from the transform pushed in
        /// DrawSymbolGraphics.
        /// </summary>
        private void DrawSymbolSchmitt(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc, TRotationBy90 orientation)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y),
                new Point(loc.X + 400000, loc.Y + 100000),
                new Point(loc.X + 400000, loc.Y + 700000),
                new Point(loc.X + 1600000, loc.Y + 800000),
                new Point(loc.X + 1200000, loc.Y + 700000),
                new Point(loc.X + 1200000, loc.Y + 100000),
                new Point(loc.X, loc.Y)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// An open six-point polyline 2400000 long along Y. It rises 800000 between X+800000 and
        /// X+1600000 and stays flat on both sides.
        /// </summary>
        private void DrawSymbolPulse(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y),
                new Point(loc.X + 800000, loc.Y),
                new Point(loc.X + 800000, loc.Y + 800000),
                new Point(loc.X + 1600000, loc.Y + 800000),
                new Point(loc.X + 1600000, loc.Y),
                new Point(loc.X + 2400000, loc.Y)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// Closed triangle with a vertical edge at X from Y to Y+800000 and its tip at (X+800000,
        /// Y+400000). The fourth point repeats the first to close it.
        /// </summary>
        private void DrawSymbolHighCurrent(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y),
                new Point(loc.X + 800000, loc.Y + 400000),
                new Point(loc.X, loc.Y + 800000),
                new Point(loc.X, loc.Y)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// Closed triangle with its apex at (X+400000, Y) and its base at Y+800000, running from X
        /// to X+800000. The repeated first point closes it.
        /// </summary>
        private void DrawSymbolHiz(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 400000, loc.Y),
                new Point(loc.X + 800000, loc.Y + 800000),
                new Point(loc.X, loc.Y + 800000),
                new Point(loc.X + 400000, loc.Y)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// The closed 800000 diamond centered at (X+400000, Y+400000), plus one full-width bar
        /// along Y through the location. This is the base shape that DrawSymbolOpenCollectorPullUp
        /// extends.
        /// </summary>
        private void DrawSymbolOpenCollector(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 400000, loc.Y),
                new Point(loc.X + 800000, loc.Y + 400000),
                new Point(loc.X + 400000, loc.Y + 800000),
                new Point(loc.X, loc.Y + 400000),
                new Point(loc.X + 400000, loc.Y)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y),
                new Point(loc.X + 800000, loc.Y)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// An open L shape: up from (X+800000, Y) to Y+800000, then back along that height to X.
        /// Two sides of the 800000 square are left undrawn.
        /// </summary>
        private void DrawSymbolPostPonedOutput(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 800000, loc.Y),
                new Point(loc.X + 800000, loc.Y + 800000),
                new Point(loc.X, loc.Y + 800000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// An arrowhead whose tip is at the location. It opens to X+600000 at Y±300000 and has a
        /// shaft out to X+1200000. The path runs out along the shaft and back over the same segment
        /// before closing at the tip, so the shaft is stroked twice.
        /// </summary>
        private void DrawSymbolShiftRight(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y),
                new Point(loc.X + 600000, loc.Y + 300000),
                new Point(loc.X + 600000, loc.Y),
                new Point(loc.X + 1200000, loc.Y),
                new Point(loc.X + 600000, loc.Y),
                new Point(loc.X + 600000, loc.Y - 300000),
                new Point(loc.X, loc.Y)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// Two diagonals of the 800000 square that has its corner at the location, drawn as
        /// separate strokes so that they cross at (X+400000, Y+400000).
        /// </summary>
        private void DrawSymbolNotLogicConnection(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y),
                new Point(loc.X + 800000, loc.Y + 800000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 800000),
                new Point(loc.X + 800000, loc.Y)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// Two 300000 vertical legs at X and X+600000. An arc with a 300000 size is anchored at
        /// (X+300000, Y+300000), between the tops of the legs, with angles 0 and 180.
        /// </summary>
        private void DrawSymbolAnalogSignalIn(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y),
                new Point(loc.X, loc.Y + 300000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(loc.X + 600000, loc.Y),
                new Point(loc.X + 600000, loc.Y + 300000)
            };
            base.DrawLines(context, pen, array);
            base.DrawArc(context, pen, loc.X + 300000, loc.Y + 300000, 300000, 300000, 0f, 180f);
        }

        /// <summary>
        /// Closed right triangle: a vertical edge at X from Y to Y+600000 and a hypotenuse down to
        /// (X+1200000, Y). The fourth point returns to the location to close the shape.
        /// </summary>
        private void DrawSymbolActiveLowInput(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y),
                new Point(loc.X, loc.Y + 600000),
                new Point(loc.X + 1200000, loc.Y),
                new Point(loc.X, loc.Y)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// Open chevron with its tip at (X+1200000, Y+400000) and ends at (X, Y+800000) and at the
        /// location. The back edge at X is not drawn.
        /// </summary>
        private void DrawSymbolClock(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X, loc.Y + 800000),
                new Point(loc.X + 1200000, loc.Y + 400000),
                new Point(loc.X, loc.Y)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// Filled triangle with its tip at (X, Y+400000) and its base at X+1200000, spanning Y to
        /// Y+800000. It matches the first triangle of DrawSymbolInputOutput.
        /// </summary>
        private void DrawSymbolRightLeftSignalFlow(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(loc.X + 1200000, loc.Y + 800000),
                new Point(loc.X, loc.Y + 400000),
                new Point(loc.X + 1200000, loc.Y)
            };
            base.FillPolygon(context, brush, array);
            base.DrawPolygon(context, pen, array);
        }

        /// <summary>
        /// The same eight-point vertical zigzag as DrawSymbolInternalPullUp. It runs down the
        /// center line X+500000 from Y+800000 to Y-400000, swinging between X+100000 and X+900000.
        /// It ends in three bars 100000 apart, 1000000, 600000 and 200000 wide, all centered on
        /// X+500000.
        /// </summary>
        private void DrawSymbolInternalPullDown(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point location)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(location.X + 500000, location.Y + 800000),
                new Point(location.X + 500000, location.Y + 600000),
                new Point(location.X + 900000, location.Y + 500000),
                new Point(location.X + 100000, location.Y + 300000),
                new Point(location.X + 900000, location.Y + 100000),
                new Point(location.X + 100000, location.Y - 100000),
                new Point(location.X + 500000, location.Y - 200000),
                new Point(location.X + 500000, location.Y - 400000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(location.X, location.Y - 400000),
                new Point(location.X + 1000000, location.Y - 400000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(location.X + 200000, location.Y - 500000),
                new Point(location.X + 800000, location.Y - 500000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(location.X + 400000, location.Y - 600000),
                new Point(location.X + 600000, location.Y - 600000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// A 1000000 bar at Y+800000, then the eight-point zigzag hanging from its midpoint down to
        /// (X+500000, Y-400000). The zigzag points are identical to DrawSymbolInternalPullDown, so
        /// a change to one should be copied to the other.
        /// </summary>
        private void DrawSymbolInternalPullUp(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point location)
        {
            Point[] array;
            array = new Point[]
            {
                new Point(location.X, location.Y + 800000),
                new Point(location.X + 1000000, location.Y + 800000)
            };
            base.DrawLines(context, pen, array);
            array = new Point[]
            {
                new Point(location.X + 500000, location.Y + 800000),
                new Point(location.X + 500000, location.Y + 600000),
                new Point(location.X + 900000, location.Y + 500000),
                new Point(location.X + 100000, location.Y + 300000),
                new Point(location.X + 900000, location.Y + 100000),
                new Point(location.X + 100000, location.Y - 100000),
                new Point(location.X + 500000, location.Y - 200000),
                new Point(location.X + 500000, location.Y - 400000)
            };
            base.DrawLines(context, pen, array);
        }

        /// <summary>
        /// An arc with a 300000 width and height and angles 0 and 360, which traces a complete
        /// ring. It is stroked only; the brush is not used for a fill.
        /// </summary>
        private void DrawSymbolDot(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point location)
        {
            base.DrawArc(context, pen, location.X, location.Y, 300000, 300000, 0f, 360f);
        }

        private void DrawSymbolGraphics(ISchPainterContext context, ISymbol symbol, Point location, TRotationBy90 orientation, TIeeeSymbol sym, bool mirror, float scale)
        {
            // The pen width is looked up by the symbol's line-width state, so that state must be a
            // valid index into SchematicConstants.SheetSymbolLineWidth.
            int lineWidth = SchematicConstants.SheetSymbolLineWidth[symbol.GetState_LineWidth()];
            // The width is divided by the scale so that, after DoDraw's outer scale transform, the
            // stroke comes out at the table width. For example, a width of 10 at scale 0.5 becomes
            // 20 here and is scaled back to 10. A scale of zero or less skips the division and
            // avoids dividing by zero. The int cast truncates, so 10 at scale 3 gives 3.
            if (scale > 0f)
            {
                lineWidth = (int)(lineWidth / scale);
            }
            PenInfo penInfo = GetPenInfo(context, symbol.GetState_Color(), lineWidth, DashStyleInfo.Solid);
            // The brush uses the sheet's surface color, so the filled triangles cover whatever
            // lies beneath them in the background color before their outline is stroked.
            BrushInfo brushInfo = GetBrushInfo(context, context.Settings.SurfaceColor, false);
            // When the symbol is mirrored, the horizontal factor is -1, otherwise 1; it is built
            // from the symbol location. The using block pops the transform when the block ends,
            // including when a shape method throws.
            using (context.DrawGroup.PushTransform(new ScaleTransform((double)location.X, (double)location.Y, mirror ? (-1.0) : 1.0, 1.0)))
            {
                // The rotation by a multiple of 90 degrees is built about the symbol location and
                // nested inside the mirror transform. The shape methods can therefore draw every
                // glyph in one fixed orientation and leave mirroring and rotation to these two
                // transforms.
                using (context.DrawGroup.PushTransform(new RotateBy90Transform(new System.Windows.Point((double)location.X, (double)location.Y), orientation)))
                {
                    // Each TIeeeSymbol value listed here maps to exactly one shape method, and all
                    // of them receive the same pen and brush. Only the Schmitt and DigitalSignalIn
                    // cases also get the orientation.
                    switch (sym)
                    {
                        case TIeeeSymbol.eDot:
                            DrawSymbolDot(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eRightLeftSignalFlow:
                            DrawSymbolRightLeftSignalFlow(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eClock:
                            DrawSymbolClock(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eActiveLowInput:
                            DrawSymbolActiveLowInput(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eAnalogSignalIn:
                            DrawSymbolAnalogSignalIn(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eNotLogicConnection:
                            DrawSymbolNotLogicConnection(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eShiftRight:
                            DrawSymbolShiftRight(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.ePostPonedOutput:
                            DrawSymbolPostPonedOutput(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eOpenCollector:
                            DrawSymbolOpenCollector(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eHiz:
                            DrawSymbolHiz(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eHighCurrent:
                            DrawSymbolHighCurrent(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.ePulse:
                            DrawSymbolPulse(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eSchmitt:
                            DrawSymbolSchmitt(context, penInfo, brushInfo, location, orientation);
                            break;
                        case TIeeeSymbol.eDelay:
                            DrawSymbolDelay(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eGroupLine:
                            DrawSymbolGroupLine(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eGroupBin:
                            DrawSymbolGroupBinary(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eActiveLowOutput:
                            DrawSymbolActiveLowOutput(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.ePiSymbol:
                            DrawSymbolPiSymbol(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eGreaterEqual:
                            DrawSymbolGreaterEqual(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eLessEqual:
                            DrawSymbolLessEqual(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eSigma:
                            DrawSymbolSigma(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eOpenCollectorPullUp:
                            DrawSymbolOpenCollectorPullUp(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eOpenEmitter:
                            DrawSymbolOpenEmitter(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eOpenEmitterPullDown:
                            DrawSymbolOpenEmitterPullDown(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eDigitalSignalIn:
                            DrawSymbolDigitalSignalIn(context, penInfo, brushInfo, location, orientation);
                            break;
                        case TIeeeSymbol.eAnd:
                            DrawSymbolAndGate(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eInvertor:
                            DrawSymbolInvertor(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eOr:
                            DrawSymbolOrGate(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eXor:
                            DrawSymbolXorGate(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eShiftLeft:
                            DrawSymbolShiftLeft(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eInputOutput:
                            DrawSymbolInputOutput(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eOpenCircuitOutput:
                            DrawSymbolOpenCircuitOutput(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eLeftRightSignalFlow:
                            DrawSymbolLeftRightSignalFlow(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eBidirectionalSignalFlow:
                            DrawSymbolBidirectionalSignalFlow(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eInternalPullUp:
                            DrawSymbolInternalPullUp(context, penInfo, brushInfo, location);
                            break;
                        case TIeeeSymbol.eInternalPullDown:
                            DrawSymbolInternalPullDown(context, penInfo, brushInfo, location);
                            break;
                        // Any unlisted value draws nothing. The pen and brush have still been
                        // built by then, and both transforms are still pushed and popped.
                        default:
                            break;
                    }
                }
            }
        }
    }
}
