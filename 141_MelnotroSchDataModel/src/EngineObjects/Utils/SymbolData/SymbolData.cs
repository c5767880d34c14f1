/*
 * Builds the vector outlines of small pin and gate symbols by overriding BaseSymbolData's drawing
 * hooks. Each hook takes an anchor location and emits shapes at fixed integer offsets from it.
 * AddPolyline or AddPolygon begins a shape, the AddLocationTo… calls after it supply its points,
 * and AddArc adds an arc from its own arguments. Shapes are emitted in call order, so moving a
 * point call past another AddPolyline changes which shape it belongs to. Outlines meant to be
 * closed repeat their first point as the polyline's last, while polygons list each corner only
 * once.
 */
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.SymbolData
{
    public class SymbolData : BaseSymbolData
    {
        /// <summary>
        /// A zigzag runs from (X+5, Y+8) down to (X+5, Y-4), swinging between X+1 and X+9. Below it
        /// are three bars centred on X+5 that shrink from 10 to 6 to 2 units wide as they step down
        /// from Y-4 to Y-6. At location (100, 50), the zigzag starts at (105, 58) and the last bar
        /// runs from (104, 44) to (106, 44).
        /// </summary>
        protected override void LoadGraphicsFor_InternalPullDown(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X + 5, location.Y + 8);
            AddLocationToPolyline(location.X + 5, location.Y + 6);
            AddLocationToPolyline(location.X + 9, location.Y + 5);
            AddLocationToPolyline(location.X + 1, location.Y + 3);
            AddLocationToPolyline(location.X + 9, location.Y + 1);
            AddLocationToPolyline(location.X + 1, location.Y - 1);
            AddLocationToPolyline(location.X + 5, location.Y - 2);
            AddLocationToPolyline(location.X + 5, location.Y - 4);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y - 4);
            AddLocationToPolyline(location.X + 10, location.Y - 4);

            AddPolyline();
            AddLocationToPolyline(location.X + 2, location.Y - 5);
            AddLocationToPolyline(location.X + 8, location.Y - 5);

            AddPolyline();
            AddLocationToPolyline(location.X + 4, location.Y - 6);
            AddLocationToPolyline(location.X + 6, location.Y - 6);
        }

        /// <summary>
        /// Same zigzag as the pull-down hook, but with a single 10-unit bar on top at Y+8 instead
        /// of the three bars below. The bar's midpoint, (X+5, Y+8), is where the zigzag starts.
        /// </summary>
        protected override void LoadGraphicsFor_InternalPullUp(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 8);
            AddLocationToPolyline(location.X + 10, location.Y + 8);

            AddPolyline();
            AddLocationToPolyline(location.X + 5, location.Y + 8);
            AddLocationToPolyline(location.X + 5, location.Y + 6);
            AddLocationToPolyline(location.X + 9, location.Y + 5);
            AddLocationToPolyline(location.X + 1, location.Y + 3);
            AddLocationToPolyline(location.X + 9, location.Y + 1);
            AddLocationToPolyline(location.X + 1, location.Y - 1);
            AddLocationToPolyline(location.X + 5, location.Y - 2);
            AddLocationToPolyline(location.X + 5, location.Y - 4);
        }

        /// <summary>
        /// A closed right triangle: the first point is repeated last, giving edges 6 up, diagonally
        /// across to X+12, and back along Y.
        /// </summary>
        protected override void LoadGraphicsFor_ActiveLowInput(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y);
            AddLocationToPolyline(location.X, location.Y + 6);
            AddLocationToPolyline(location.X + 12, location.Y);
            AddLocationToPolyline(location.X, location.Y);
        }

        /// <summary>
        /// A single AddArc call anchored on the location itself, with arguments 3, 0 and 360; no
        /// polyline is involved.
        /// </summary>
        protected override void LoadGraphicsFor_Dot(TLocation location)
        {
            AddArc(location.X, location.Y, 3, 0, 360);
        }

        /// <summary>
        /// A filled triangle whose tip is (X, Y+4) and whose base is the vertical edge at X+12 from
        /// Y to Y+8.
        /// </summary>
        protected override void LoadGraphicsFor_RightLeftSignalFlow(TLocation location)
        {
            AddPolygon();
            AddLocationToPolygon(location.X + 12, location.Y + 8);
            AddLocationToPolygon(location.X, location.Y + 4);
            AddLocationToPolygon(location.X + 12, location.Y);
        }

        /// <summary>
        /// An open chevron whose two lines meet at (X+12, Y+4); the side at X stays open.
        /// </summary>
        protected override void LoadGraphicsFor_Clock(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 8);
            AddLocationToPolyline(location.X + 12, location.Y + 4);
            AddLocationToPolyline(location.X, location.Y);
        }

        /// <summary>
        /// Two 3-unit uprights at X and X+6, with an arc call whose centre arguments sit midway
        /// between them at (X+3, Y+3).
        /// </summary>
        protected override void LoadGraphicsFor_AnalogSignalIn(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y);
            AddLocationToPolyline(location.X, location.Y + 3);

            AddPolyline();
            AddLocationToPolyline(location.X + 6, location.Y);
            AddLocationToPolyline(location.X + 6, location.Y + 3);

            AddArc(location.X + 3, location.Y + 3, 3, 0, 180);
        }

        /// <summary>
        /// The two diagonals of an 8 by 8 box, crossing at (X+4, Y+4).
        /// </summary>
        protected override void LoadGraphicsFor_NotLogicConnection(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y);
            AddLocationToPolyline(location.X + 8, location.Y + 8);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 8);
            AddLocationToPolyline(location.X + 8, location.Y);
        }

        /// <summary>
        /// An open corner of three points: up the right side at X+8, then along the top at Y+8 back
        /// to X.
        /// </summary>
        protected override void LoadGraphicsFor_PostponedOutput(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X + 8, location.Y);
            AddLocationToPolyline(location.X + 8, location.Y + 8);
            AddLocationToPolyline(location.X, location.Y + 8);
        }

        /// <summary>
        /// A closed diamond whose corners sit at the edge midpoints of an 8 by 8 box, plus an
        /// 8-unit bar along Y that touches its lowest corner, (X+4, Y). The same five diamond
        /// points are written out again in the OpenCollectorPullUp, OpenEmitter and
        /// OpenEmitterPullDown hooks, so a change here does not carry over to them.
        /// </summary>
        protected override void LoadGraphicsFor_OpenCollector(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X + 4, location.Y);
            AddLocationToPolyline(location.X + 8, location.Y + 4);
            AddLocationToPolyline(location.X + 4, location.Y + 8);
            AddLocationToPolyline(location.X, location.Y + 4);
            AddLocationToPolyline(location.X + 4, location.Y);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y);
            AddLocationToPolyline(location.X + 8, location.Y);
        }

        /// <summary>
        /// A closed triangle with its tip at (X+4, Y) and its base along Y+8.
        /// </summary>
        protected override void LoadGraphicsFor_Hiz(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X + 4, location.Y);
            AddLocationToPolyline(location.X + 8, location.Y + 8);
            AddLocationToPolyline(location.X, location.Y + 8);
            AddLocationToPolyline(location.X + 4, location.Y);
        }

        /// <summary>
        /// A closed triangle with its base on the X edge from Y to Y+8 and its tip at (X+8, Y+4).
        /// </summary>
        protected override void LoadGraphicsFor_HighCurrent(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y);
            AddLocationToPolyline(location.X + 8, location.Y + 4);
            AddLocationToPolyline(location.X, location.Y + 8);
            AddLocationToPolyline(location.X, location.Y);
        }

        /// <summary>
        /// One square pulse, 24 wide and 8 high: 8 units low, 8 units high, then 8 units low, as
        /// six points of one polyline.
        /// </summary>
        protected override void LoadGraphicsFor_Pulse(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y);
            AddLocationToPolyline(location.X + 8, location.Y);
            AddLocationToPolyline(location.X + 8, location.Y + 8);
            AddLocationToPolyline(location.X + 16, location.Y + 8);
            AddLocationToPolyline(location.X + 16, location.Y);
            AddLocationToPolyline(location.X + 24, location.Y);
        }

        /// <summary>
        /// A 20-unit line along Y with 4-unit ticks at both ends. The ticks reach 2 units below Y,
        /// so this symbol extends below its anchor.
        /// </summary>
        protected override void LoadGraphicsFor_Delay(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 2);
            AddLocationToPolyline(location.X, location.Y - 2);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y);
            AddLocationToPolyline(location.X + 20, location.Y);

            AddPolyline();
            AddLocationToPolyline(location.X + 20, location.Y + 2);
            AddLocationToPolyline(location.X + 20, location.Y - 2);
        }

        /// <summary>
        /// Only the diagonal of the active-low input triangle, from (X, Y+6) to (X+12, Y), with no
        /// closing edges.
        /// </summary>
        protected override void LoadGraphicsFor_ActiveLowOutput(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 6);
            AddLocationToPolyline(location.X + 12, location.Y);
        }

        /// <summary>
        /// Offsets here reach left of the anchor: a bar from X-4 to X+5 at Y+4, a leg from (X-2,
        /// Y+4) down to (X-3, Y-5), and an arc call centred at (X+12, Y+2) with arguments 9, 173
        /// and 244.
        /// </summary>
        protected override void LoadGraphicsFor_PiSymbol(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X - 4, location.Y + 4);
            AddLocationToPolyline(location.X + 5, location.Y + 4);

            AddPolyline();
            AddLocationToPolyline(location.X - 2, location.Y + 4);
            AddLocationToPolyline(location.X - 3, location.Y - 5);

            AddArc(location.X + 12, location.Y + 2, 9, 173, 244);
        }

        /// <summary>
        /// A chevron with its tip at (X+12, Y) and arms to Y+6 and Y-6, plus a second line parallel
        /// to the lower arm and 2 units under it. Both rise 6 over 12: the arm from (X, Y-6) and
        /// the line from (X, Y-8).
        /// </summary>
        protected override void LoadGraphicsFor_GreaterEqual(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 6);
            AddLocationToPolyline(location.X + 12, location.Y);
            AddLocationToPolyline(location.X, location.Y - 6);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y - 8);
            AddLocationToPolyline(location.X + 12, location.Y - 2);
        }

        /// <summary>
        /// The open-collector diamond and bottom bar, plus a third line through the diamond's
        /// middle at Y+4.
        /// </summary>
        protected override void LoadGraphicsFor_OpenCollectorPullUp(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X + 4, location.Y);
            AddLocationToPolyline(location.X + 8, location.Y + 4);
            AddLocationToPolyline(location.X + 4, location.Y + 8);
            AddLocationToPolyline(location.X, location.Y + 4);
            AddLocationToPolyline(location.X + 4, location.Y);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y);
            AddLocationToPolyline(location.X + 8, location.Y);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 4);
            AddLocationToPolyline(location.X + 8, location.Y + 4);
        }

        /// <summary>
        /// The same diamond as the open-collector hook, but the bar sits along Y+8, touching the
        /// top corner instead.
        /// </summary>
        protected override void LoadGraphicsFor_OpenEmitter(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X + 4, location.Y);
            AddLocationToPolyline(location.X + 8, location.Y + 4);
            AddLocationToPolyline(location.X + 4, location.Y + 8);
            AddLocationToPolyline(location.X, location.Y + 4);
            AddLocationToPolyline(location.X + 4, location.Y);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 8);
            AddLocationToPolyline(location.X + 8, location.Y + 8);
        }

        /// <summary>
        /// The open-emitter diamond and top bar, plus the same middle line at Y+4 that the pull-up
        /// variant uses.
        /// </summary>
        protected override void LoadGraphicsFor_OpenEmitterPullDown(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X + 4, location.Y);
            AddLocationToPolyline(location.X + 8, location.Y + 4);
            AddLocationToPolyline(location.X + 4, location.Y + 8);
            AddLocationToPolyline(location.X, location.Y + 4);
            AddLocationToPolyline(location.X + 4, location.Y);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 8);
            AddLocationToPolyline(location.X + 8, location.Y + 8);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 4);
            AddLocationToPolyline(location.X + 8, location.Y + 4);
        }

        /// <summary>
        /// Two filled triangles pointing apart. The first has its tip at (X, Y+4) and its base at
        /// X+12; the second has its base at X+14 and its tip at (X+26, Y+4), leaving a 2-unit gap
        /// between them.
        /// </summary>
        protected override void LoadGraphicsFor_InputOutput(TLocation location)
        {
            AddPolygon();
            AddLocationToPolygon(location.X + 12, location.Y);
            AddLocationToPolygon(location.X, location.Y + 4);
            AddLocationToPolygon(location.X + 12, location.Y + 8);

            AddPolygon();
            AddLocationToPolygon(location.X + 14, location.Y);
            AddLocationToPolygon(location.X + 26, location.Y + 4);
            AddLocationToPolygon(location.X + 14, location.Y + 8);
        }

        /// <summary>
        /// A small closed diamond centred on the anchor, with corners 2 units out in each
        /// direction.
        /// </summary>
        protected override void LoadGraphicsFor_OpenCircuitOutput(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X + 2, location.Y);
            AddLocationToPolyline(location.X, location.Y + 2);
            AddLocationToPolyline(location.X - 2, location.Y);
            AddLocationToPolyline(location.X, location.Y - 2);
            AddLocationToPolyline(location.X + 2, location.Y);
        }

        /// <summary>
        /// A filled triangle whose tip is the anchor itself, with its base 6 units back at X-6,
        /// spanning Y-2 to Y+2.
        /// </summary>
        protected override void LoadGraphicsFor_LeftRightSignalFlow(TLocation location)
        {
            AddPolygon();
            AddLocationToPolygon(location.X, location.Y);
            AddLocationToPolygon(location.X - 6, location.Y + 2);
            AddLocationToPolygon(location.X - 6, location.Y - 2);
        }

        /// <summary>
        /// Two filled triangles back to back: the first has its tip at the anchor and its base at
        /// X+6, the second its base at X+7 and its tip at X+13, leaving a 1-unit gap between the
        /// bases.
        /// </summary>
        protected override void LoadGraphicsFor_BidirectionalSignalFlow(TLocation location)
        {
            AddPolygon();
            AddLocationToPolygon(location.X + 6, location.Y + 2);
            AddLocationToPolygon(location.X, location.Y);
            AddLocationToPolygon(location.X + 6, location.Y - 2);

            AddPolygon();
            AddLocationToPolygon(location.X + 7, location.Y + 2);
            AddLocationToPolygon(location.X + 7, location.Y - 2);
            AddLocationToPolygon(location.X + 13, location.Y);
        }

        /// <summary>
        /// Mirror of the greater-equal hook: the tip is at (X, Y). The extra line runs from (X,
        /// Y-2) to (X+12, Y-8), parallel to the lower arm from (X, Y) to (X+12, Y-6) and 2 units
        /// under it.
        /// </summary>
        protected override void LoadGraphicsFor_LessEqual(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X + 12, location.Y + 6);
            AddLocationToPolyline(location.X, location.Y);
            AddLocationToPolyline(location.X + 12, location.Y - 6);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y - 2);
            AddLocationToPolyline(location.X + 12, location.Y - 8);
        }

        /// <summary>
        /// An open seven-point stroke inside X-4..X+2 and Y-4..Y+3, running from (X+2, Y+2) to
        /// (X+2, Y-3) and passing through (X-2, Y) between its upper and lower halves.
        /// </summary>
        protected override void LoadGraphicsFor_Sigma(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X + 2, location.Y + 2);
            AddLocationToPolyline(location.X + 1, location.Y + 3);
            AddLocationToPolyline(location.X - 3, location.Y + 3);
            AddLocationToPolyline(location.X - 2, location.Y);
            AddLocationToPolyline(location.X - 4, location.Y - 4);
            AddLocationToPolyline(location.X + 1, location.Y - 4);
            AddLocationToPolyline(location.X + 2, location.Y - 3);
        }

        /// <summary>
        /// A closed loop 16 wide and 8 high, traced by these offsets: (0,0), (4,1), (4,7), (16,8),
        /// (12,7), (12,1), then back to (0,0).
        /// </summary>
        protected override void LoadGraphicsFor_Schmitt(TLocation location, TRotationBy90 orientation, ref bool isMirrored)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y);
            AddLocationToPolyline(location.X + 4, location.Y + 1);
            AddLocationToPolyline(location.X + 4, location.Y + 7);
            AddLocationToPolyline(location.X + 16, location.Y + 8);
            AddLocationToPolyline(location.X + 12, location.Y + 7);
            AddLocationToPolyline(location.X + 12, location.Y + 1);
            AddLocationToPolyline(location.X, location.Y);
        }

        /// <summary>
        /// Four separate two-point strokes. Two are horizontal and 5 long, the second 2 units right
        /// of and 2 units above the first. The other two are parallel diagonals, each rising 4 over
        /// 3, also 2 units apart.
        /// </summary>
        protected override void LoadGraphicsFor_DigitalSignalIn(TLocation location, TRotationBy90 orientation)
        {
            AddPolyline();
            AddLocationToPolyline(location.X - 2, location.Y);
            AddLocationToPolyline(location.X + 3, location.Y);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 2);
            AddLocationToPolyline(location.X + 5, location.Y + 2);

            AddPolyline();
            AddLocationToPolyline(location.X - 1, location.Y - 1);
            AddLocationToPolyline(location.X + 2, location.Y + 3);

            AddPolyline();
            AddLocationToPolyline(location.X + 1, location.Y - 1);
            AddLocationToPolyline(location.X + 4, location.Y + 3);
        }

        /// <summary>
        /// Starts at the anchor, goes to (X+6, Y+3), drops to (X+6, Y), runs out to X+12 and back,
        /// then goes to (X+6, Y-3) and home. The result is a triangle with its tip at the anchor
        /// and a 6-unit tail to the right, drawn twice by one polyline.
        /// </summary>
        protected override void LoadGraphicsFor_ShiftRight(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y);
            AddLocationToPolyline(location.X + 6, location.Y + 3);
            AddLocationToPolyline(location.X + 6, location.Y);
            AddLocationToPolyline(location.X + 12, location.Y);
            AddLocationToPolyline(location.X + 6, location.Y);
            AddLocationToPolyline(location.X + 6, location.Y - 3);
            AddLocationToPolyline(location.X, location.Y);
        }

        /// <summary>
        /// The reverse layout of the previous hook: a 6-unit tail from the anchor to X+6, then a
        /// closed triangle with its base at X+6 and its tip at (X+12, Y).
        /// </summary>
        protected override void LoadGraphicsFor_ShiftLeft(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y);
            AddLocationToPolyline(location.X + 6, location.Y);
            AddLocationToPolyline(location.X + 6, location.Y + 3);
            AddLocationToPolyline(location.X + 12, location.Y);
            AddLocationToPolyline(location.X + 6, location.Y - 3);
            AddLocationToPolyline(location.X + 6, location.Y);
        }

        /// <summary>
        /// A bracket 22 high and 3 deep, open toward X: two 3-unit arms at Y+11 and Y-11, joined by
        /// a vertical at X+3.
        /// </summary>
        protected override void LoadGraphicsFor_GroupLine(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 11);
            AddLocationToPolyline(location.X + 3, location.Y + 11);
            AddLocationToPolyline(location.X + 3, location.Y - 11);
            AddLocationToPolyline(location.X, location.Y - 11);
        }

        /// <summary>
        /// A seven-point curve from (X+1, Y) to (X+1, Y+6) that bulges out to X+3 at Y+3.
        /// </summary>
        protected override void LoadGraphicsFor_GroupBinary(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X + 1, location.Y);
            AddLocationToPolyline(location.X + 2, location.Y + 1);
            AddLocationToPolyline(location.X + 2, location.Y + 2);
            AddLocationToPolyline(location.X + 3, location.Y + 3);
            AddLocationToPolyline(location.X + 2, location.Y + 4);
            AddLocationToPolyline(location.X + 2, location.Y + 5);
            AddLocationToPolyline(location.X + 1, location.Y + 6);
        }

        /// <summary>
        /// A box open at X+40, running back to X, 40 high from Y-20 to Y+20. The arc call's centre
        /// arguments sit at the midpoint of the open side, and its third argument, 20, equals the
        /// half-height.
        /// </summary>
        protected override void LoadGraphicsFor_AndGate(TLocation location)
        {
            AddArc(location.X + 40, location.Y, 20, 270, 90);

            AddPolyline();
            AddLocationToPolyline(location.X + 40, location.Y + 20);
            AddLocationToPolyline(location.X, location.Y + 20);
            AddLocationToPolyline(location.X, location.Y - 20);
            AddLocationToPolyline(location.X + 40, location.Y - 20);
        }

        /// <summary>
        /// An arc call centred 20 units left of the anchor, horizontal edges at Y±20 from X to
        /// X+30, and 6-unit stubs at Y±10. Two more arc calls are centred on the edge ends, (X+30,
        /// Y∓20), each with 40 as the third argument.
        /// </summary>
        protected override void LoadGraphicsFor_OrGate(TLocation location)
        {
            AddArc(location.X - 20, location.Y, 28, 315, 45);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 20);
            AddLocationToPolyline(location.X + 30, location.Y + 20);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y - 20);
            AddLocationToPolyline(location.X + 30, location.Y - 20);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 10);
            AddLocationToPolyline(location.X + 6, location.Y + 10);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y - 10);
            AddLocationToPolyline(location.X + 6, location.Y - 10);

            AddArc(location.X + 30, location.Y - 20, 40, 30, 90);
            AddArc(location.X + 30, location.Y + 20, 40, 270, 330);
        }

        /// <summary>
        /// The or-gate layout shifted 5 units to the right, except the Y±10 stubs, which stay at
        /// X..X+6. A second back arc call at X-15 sits 5 units from the one at X-20.
        /// </summary>
        protected override void LoadGraphicsFor_XorGate(TLocation location)
        {
            AddArc(location.X - 15, location.Y, 28, 315, 45);
            AddArc(location.X - 20, location.Y, 28, 315, 45);

            AddPolyline();
            AddLocationToPolyline(location.X + 5, location.Y + 20);
            AddLocationToPolyline(location.X + 35, location.Y + 20);

            AddPolyline();
            AddLocationToPolyline(location.X + 5, location.Y - 20);
            AddLocationToPolyline(location.X + 35, location.Y - 20);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 10);
            AddLocationToPolyline(location.X + 6, location.Y + 10);

            AddPolyline();
            AddLocationToPolyline(location.X, location.Y - 10);
            AddLocationToPolyline(location.X + 6, location.Y - 10);

            AddArc(location.X + 35, location.Y - 20, 40, 30, 90);
            AddArc(location.X + 35, location.Y + 20, 40, 270, 330);
        }

        /// <summary>
        /// A closed triangle with its base on X from Y-20 to Y+20 and its tip at (X+40, Y).
        /// </summary>
        protected override void LoadGraphicsFor_Invertor(TLocation location)
        {
            AddPolyline();
            AddLocationToPolyline(location.X, location.Y + 20);
            AddLocationToPolyline(location.X, location.Y - 20);
            AddLocationToPolyline(location.X + 40, location.Y);
            AddLocationToPolyline(location.X, location.Y + 20);
        }
    }
}
