/*
 * Builds the outline of each pin decoration and logic-gate symbol by overriding one hook per
 * symbol kind, each of which adds polygons, polylines and arcs through the inherited AddPolygon,
 * AddPolyline and AddArc calls. Every point is a fixed integer offset from the location passed in,
 * so a symbol moves with its anchor point. The code relies on call order: each AddPolygon or
 * AddPolyline call is followed by the points meant for that figure, so moving a point call past
 * the next Add call would put that point in a different figure. Only the Schmitt and
 * DigitalSignalIn hooks also take the rotation, and they choose between point sets drawn
 * separately for each rotation. Schmitt also reports, through its ref flag, whether it chose a
 * mirrored set.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils.SymbolData;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.SymbolData
{
    /// <summary>
    /// Holds no state of its own; each override only emits figures relative to its location
    /// argument. A new symbol kind is added by overriding the matching hook in the same offset
    /// style.
    /// </summary>
    public class PinSymbolData : BaseSymbolData
    {
        /// <summary>
        /// Filled triangle with its tip exactly at the location and its base 6 units toward +X,
        /// spanning Y-2 to Y+2. LeftRightSignalFlow draws the same triangle facing the other way.
        /// </summary>
        protected override void LoadGraphicsFor_RightLeftSignalFlow(rt_basic.TLocation location)
        {
            base.AddPolygon();
            base.AddLocationToPolygon(location.X + 6, location.Y + 2);
            base.AddLocationToPolygon(location.X + 0, location.Y + 0);
            base.AddLocationToPolygon(location.X + 6, location.Y - 2);
        }

        /// <summary>
        /// Open chevron with the same shape as RightLeftSignalFlow but smaller, reaching 4 units
        /// toward +X instead of 6. It is a polyline, so it is not filled and its ends are not
        /// joined.
        /// </summary>
        protected override void LoadGraphicsFor_Clock(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 4, location.Y + 2);
            base.AddLocationToPolyline(location.X + 0, location.Y + 0);
            base.AddLocationToPolyline(location.X + 4, location.Y - 2);
        }

        /// <summary>
        /// A zigzag stroke runs along X+1 from Y+5 down to Y-1, then three separate bars sit below
        /// it. The bars are 6, 4 and 2 units wide at Y-1, Y-2 and Y-3; for example the first runs
        /// from X-2 to X+4, so all three are centred on X+1 like the zigzag.
        /// </summary>
        protected override void LoadGraphicsFor_InternalPullDown(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 1, location.Y + 5);
            base.AddLocationToPolyline(location.X + 1, location.Y + 4);
            base.AddLocationToPolyline(location.X + 3, location.Y + 4);
            base.AddLocationToPolyline(location.X - 1, location.Y + 3);
            base.AddLocationToPolyline(location.X + 3, location.Y + 2);
            base.AddLocationToPolyline(location.X - 1, location.Y + 1);
            base.AddLocationToPolyline(location.X + 1, location.Y + 0);
            base.AddLocationToPolyline(location.X + 1, location.Y - 1);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 2, location.Y - 1);
            base.AddLocationToPolyline(location.X + 4, location.Y - 1);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 1, location.Y - 2);
            base.AddLocationToPolyline(location.X + 3, location.Y - 2);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y - 3);
            base.AddLocationToPolyline(location.X + 2, location.Y - 3);
        }

        /// <summary>
        /// Mirror of the pull-down layout: the 6-unit bar from X-2 to X+4 is drawn first at Y+4,
        /// and the zigzag then hangs from the bar's centre (X+1, Y+4) down to (X+1, Y-2).
        /// </summary>
        protected override void LoadGraphicsFor_InternalPullUp(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 2, location.Y + 4);
            base.AddLocationToPolyline(location.X + 4, location.Y + 4);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 1, location.Y + 4);
            base.AddLocationToPolyline(location.X + 1, location.Y + 3);
            base.AddLocationToPolyline(location.X + 3, location.Y + 3);
            base.AddLocationToPolyline(location.X - 1, location.Y + 2);
            base.AddLocationToPolyline(location.X + 3, location.Y + 1);
            base.AddLocationToPolyline(location.X - 1, location.Y + 0);
            base.AddLocationToPolyline(location.X + 1, location.Y - 1);
            base.AddLocationToPolyline(location.X + 1, location.Y - 2);
        }

        /// <summary>
        /// Closed triangle: the last point repeats (X, Y) so the polyline returns to its start. Its
        /// corners are the location, (X+6, Y+3) and (X+6, Y).
        /// </summary>
        protected override void LoadGraphicsFor_ActiveLowInput(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 0);
            base.AddLocationToPolyline(location.X + 6, location.Y + 3);
            base.AddLocationToPolyline(location.X + 6, location.Y + 0);
            base.AddLocationToPolyline(location.X + 0, location.Y + 0);
        }

        /// <summary>
        /// Two short vertical strokes at X-2 and X+2, each rising from Y to Y+2. The arc call gets
        /// the point (X, Y+2), halfway between the stroke tops, and the value 2, which equals half
        /// the 4-unit gap between the strokes.
        /// </summary>
        protected override void LoadGraphicsFor_AnalogSignalIn(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 2, location.Y + 0);
            base.AddLocationToPolyline(location.X + 2, location.Y + 2);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 2, location.Y + 0);
            base.AddLocationToPolyline(location.X - 2, location.Y + 2);
            base.AddArc(location.X + 0, location.Y + 2, 2, 0, 180);
        }

        /// <summary>
        /// Two diagonals of a 4 by 4 box that cross exactly at the location, forming an X.
        /// </summary>
        protected override void LoadGraphicsFor_NotLogicConnection(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 2, location.Y - 2);
            base.AddLocationToPolyline(location.X + 2, location.Y + 2);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 2, location.Y + 2);
            base.AddLocationToPolyline(location.X + 2, location.Y - 2);
        }

        /// <summary>
        /// L-shaped stroke: from (X-4, Y+2) across to (X, Y+2), then straight along X down to Y-2.
        /// </summary>
        protected override void LoadGraphicsFor_PostponedOutput(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 4, location.Y + 2);
            base.AddLocationToPolyline(location.X + 0, location.Y + 2);
            base.AddLocationToPolyline(location.X + 0, location.Y - 2);
        }

        /// <summary>
        /// Diamond through (X±2, Y) and (X, Y±2), closed by repeating (X+2, Y) as the last point,
        /// followed by a separate 4-unit bar along Y-2 that touches the diamond's corner at (X,
        /// Y-2).
        /// </summary>
        protected override void LoadGraphicsFor_OpenCollector(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 2, location.Y);
            base.AddLocationToPolyline(location.X + 0, location.Y + 2);
            base.AddLocationToPolyline(location.X - 2, location.Y);
            base.AddLocationToPolyline(location.X + 0, location.Y - 2);
            base.AddLocationToPolyline(location.X + 2, location.Y);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 2, location.Y - 2);
            base.AddLocationToPolyline(location.X + 2, location.Y - 2);
        }

        /// <summary>
        /// Closed triangle with its base along Y+2 from X-2 to X+2 and its apex at (X, Y-2); the
        /// fourth point repeats the first to close the outline.
        /// </summary>
        protected override void LoadGraphicsFor_Hiz(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 2, location.Y + 2);
            base.AddLocationToPolyline(location.X - 2, location.Y + 2);
            base.AddLocationToPolyline(location.X + 0, location.Y - 2);
            base.AddLocationToPolyline(location.X + 2, location.Y + 2);
        }

        /// <summary>
        /// Closed triangle with its apex at (X+2, Y) and its base along X-2 from Y-2 to Y+2.
        /// </summary>
        protected override void LoadGraphicsFor_HighCurrent(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 2, location.Y + 0);
            base.AddLocationToPolyline(location.X - 2, location.Y + 2);
            base.AddLocationToPolyline(location.X - 2, location.Y - 2);
            base.AddLocationToPolyline(location.X + 2, location.Y + 0);
        }

        /// <summary>
        /// Square step drawn toward -X, 12 units long in total: flat from X to X-4, raised by 4
        /// between X-4 and X-8, then flat again to X-12.
        /// </summary>
        protected override void LoadGraphicsFor_Pulse(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 0);
            base.AddLocationToPolyline(location.X - 4, location.Y + 0);
            base.AddLocationToPolyline(location.X - 4, location.Y + 4);
            base.AddLocationToPolyline(location.X - 8, location.Y + 4);
            base.AddLocationToPolyline(location.X - 8, location.Y + 0);
            base.AddLocationToPolyline(location.X - 12, location.Y + 0);
        }

        /// <summary>
        /// Two 4-unit vertical ticks, at X and at X+10, joined by a line along Y. Three separate
        /// polylines are used, so the ticks and the line are separate figures that only meet at
        /// their ends.
        /// </summary>
        protected override void LoadGraphicsFor_Delay(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 2);
            base.AddLocationToPolyline(location.X + 0, location.Y - 2);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 0);
            base.AddLocationToPolyline(location.X + 10, location.Y + 0);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 10, location.Y + 2);
            base.AddLocationToPolyline(location.X + 10, location.Y - 2);
        }

        /// <summary>
        /// Only one slanted segment, from the location to (X-6, Y+3).
        /// </summary>
        protected override void LoadGraphicsFor_ActiveLowOutput(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 0);
            base.AddLocationToPolyline(location.X - 6, location.Y + 3);
        }

        /// <summary>
        /// A top bar from X-4 to X+5 at Y+4 and a leg from (X-2, Y+4) down to (X-3, Y-5). An arc
        /// call follows with the point (X+12, Y+2), the value 9 and the pair 173 and 244.
        /// </summary>
        protected override void LoadGraphicsFor_PiSymbol(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 4, location.Y + 4);
            base.AddLocationToPolyline(location.X + 5, location.Y + 4);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 2, location.Y + 4);
            base.AddLocationToPolyline(location.X - 3, location.Y - 5);
            base.AddArc(location.X + 12, location.Y + 2, 9, 173, 244);
        }

        /// <summary>
        /// Chevron pointing toward +X, with its arms meeting at (X+12, Y). The second stroke, from
        /// (X, Y-8) to (X+12, Y-2), rises 6 over 12 like the lower arm from (X, Y-6) to (X+12, Y)
        /// and lies 2 units below it.
        /// </summary>
        protected override void LoadGraphicsFor_GreaterEqual(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 6);
            base.AddLocationToPolyline(location.X + 12, location.Y + 0);
            base.AddLocationToPolyline(location.X + 0, location.Y - 6);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y - 8);
            base.AddLocationToPolyline(location.X + 12, location.Y - 2);
        }

        /// <summary>
        /// Same diamond and Y-2 bar as OpenCollector, plus a third polyline across the diamond's
        /// middle from (X-2, Y) to (X+2, Y).
        /// </summary>
        protected override void LoadGraphicsFor_OpenCollectorPullUp(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 2, location.Y + 0);
            base.AddLocationToPolyline(location.X + 0, location.Y + 2);
            base.AddLocationToPolyline(location.X - 2, location.Y + 0);
            base.AddLocationToPolyline(location.X + 0, location.Y - 2);
            base.AddLocationToPolyline(location.X + 2, location.Y + 0);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 2, location.Y - 2);
            base.AddLocationToPolyline(location.X + 2, location.Y - 2);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 2, location.Y + 0);
            base.AddLocationToPolyline(location.X + 2, location.Y + 0);
        }

        /// <summary>
        /// Same diamond as OpenCollector, but traced from (X, Y+2), with the bar moved to Y+2 so it
        /// touches the diamond's corner at (X, Y+2).
        /// </summary>
        protected override void LoadGraphicsFor_OpenEmitter(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 2);
            base.AddLocationToPolyline(location.X - 2, location.Y + 0);
            base.AddLocationToPolyline(location.X + 0, location.Y - 2);
            base.AddLocationToPolyline(location.X + 2, location.Y + 0);
            base.AddLocationToPolyline(location.X + 0, location.Y + 2);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 2, location.Y + 2);
            base.AddLocationToPolyline(location.X + 2, location.Y + 2);
        }

        /// <summary>
        /// The OpenEmitter figures plus a line across the diamond's middle along Y, matching how
        /// OpenCollectorPullUp extends OpenCollector.
        /// </summary>
        protected override void LoadGraphicsFor_OpenEmitterPullDown(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 2);
            base.AddLocationToPolyline(location.X - 2, location.Y + 0);
            base.AddLocationToPolyline(location.X + 0, location.Y - 2);
            base.AddLocationToPolyline(location.X + 2, location.Y + 0);
            base.AddLocationToPolyline(location.X + 0, location.Y + 2);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 2, location.Y + 2);
            base.AddLocationToPolyline(location.X + 2, location.Y + 2);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X - 2, location.Y + 0);
            base.AddLocationToPolyline(location.X + 2, location.Y + 0);
        }

        /// <summary>
        /// Two filled triangles facing opposite ways: the first has its tip at (X, Y+2) and its
        /// base along X+6, the second has its base along X+7 and its tip at (X+13, Y+2). The whole
        /// figure spans Y to Y+4, unlike BidirectionalSignalFlow, which is centred on Y.
        /// </summary>
        protected override void LoadGraphicsFor_InputOutput(rt_basic.TLocation location)
        {
            base.AddPolygon();
            base.AddLocationToPolygon(location.X + 6, location.Y + 0);
            base.AddLocationToPolygon(location.X + 0, location.Y + 2);
            base.AddLocationToPolygon(location.X + 6, location.Y + 4);
            base.AddPolygon();
            base.AddLocationToPolygon(location.X + 7, location.Y + 0);
            base.AddLocationToPolygon(location.X + 13, location.Y + 2);
            base.AddLocationToPolygon(location.X + 7, location.Y + 4);
        }

        /// <summary>
        /// Only the bare diamond used by the open collector and open emitter symbols, with no bar.
        /// </summary>
        protected override void LoadGraphicsFor_OpenCircuitOutput(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 2, location.Y + 0);
            base.AddLocationToPolyline(location.X + 0, location.Y + 2);
            base.AddLocationToPolyline(location.X - 2, location.Y + 0);
            base.AddLocationToPolyline(location.X + 0, location.Y - 2);
            base.AddLocationToPolyline(location.X + 2, location.Y + 0);
        }

        /// <summary>
        /// Filled triangle with its tip at the location and its base along X-6 from Y-2 to Y+2.
        /// </summary>
        protected override void LoadGraphicsFor_LeftRightSignalFlow(rt_basic.TLocation location)
        {
            base.AddPolygon();
            base.AddLocationToPolygon(location.X + 0, location.Y + 0);
            base.AddLocationToPolygon(location.X - 6, location.Y + 2);
            base.AddLocationToPolygon(location.X - 6, location.Y - 2);
        }

        /// <summary>
        /// The first triangle is exactly the RightLeftSignalFlow one. The second covers X+7 to X+13
        /// with its tip at (X+13, Y), leaving a 1-unit gap between the two bases at X+6 and X+7.
        /// </summary>
        protected override void LoadGraphicsFor_BidirectionalSignalFlow(rt_basic.TLocation location)
        {
            base.AddPolygon();
            base.AddLocationToPolygon(location.X + 6, location.Y + 2);
            base.AddLocationToPolygon(location.X + 0, location.Y + 0);
            base.AddLocationToPolygon(location.X + 6, location.Y - 2);
            base.AddPolygon();
            base.AddLocationToPolygon(location.X + 7, location.Y + 2);
            base.AddLocationToPolygon(location.X + 7, location.Y - 2);
            base.AddLocationToPolygon(location.X + 13, location.Y + 0);
        }

        /// <summary>
        /// Chevron pointing toward -X, meeting at the location. The second stroke, from (X, Y-2) to
        /// (X+12, Y-8), falls 6 over 12 like the lower arm from (X, Y) to (X+12, Y-6) and lies 2
        /// units below it.
        /// </summary>
        protected override void LoadGraphicsFor_LessEqual(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 12, location.Y + 6);
            base.AddLocationToPolyline(location.X + 0, location.Y + 0);
            base.AddLocationToPolyline(location.X + 12, location.Y - 6);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y - 2);
            base.AddLocationToPolyline(location.X + 12, location.Y - 8);
        }

        /// <summary>
        /// One open stroke of seven points, running from (X+2, Y+2) through (X-2, Y) to (X+2, Y-3).
        /// </summary>
        protected override void LoadGraphicsFor_Sigma(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 2, location.Y + 2);
            base.AddLocationToPolyline(location.X + 1, location.Y + 3);
            base.AddLocationToPolyline(location.X - 3, location.Y + 3);
            base.AddLocationToPolyline(location.X - 2, location.Y + 0);
            base.AddLocationToPolyline(location.X - 4, location.Y - 4);
            base.AddLocationToPolyline(location.X + 1, location.Y - 4);
            base.AddLocationToPolyline(location.X + 2, location.Y - 3);
        }

        /// <summary>
        /// A single arc call centred on the location with the value 3 and the pair 0 and 360; no
        /// polyline or polygon is added.
        /// </summary>
        protected override void LoadGraphicsFor_Dot(rt_basic.TLocation location)
        {
            base.AddArc(location.X + 0, location.Y + 0, 3, 0, 360);
        }

        /// <summary>
        /// The outline is chosen by rotation: eRotate0 and eRotate90 use the base set, eRotate180
        /// uses it with X negated and Y shifted by -8, and every other value uses it with Y
        /// replaced by 8 minus Y. For example, the base point (16, 8) becomes (-16, 0) for
        /// eRotate180 and (16, 0) otherwise. isMirrored is only written here, and every branch sets
        /// it.
        /// </summary>
        protected override void LoadGraphicsFor_Schmitt(rt_basic.TLocation location, Rt_Schematic.TRotationBy90 orientation, ref bool isMirrored)
        {
            // Base set: a closed seven-point outline that starts and ends at the location and
            // reaches X+16 at Y+8.
            if ((orientation == Rt_Schematic.TRotationBy90.eRotate0) || (orientation == Rt_Schematic.TRotationBy90.eRotate90))
            {
                base.AddPolyline();
                base.AddLocationToPolyline(location.X, location.Y);
                base.AddLocationToPolyline(location.X + 4, location.Y + 1);
                base.AddLocationToPolyline(location.X + 4, location.Y + 7);
                base.AddLocationToPolyline(location.X + 16, location.Y + 8);
                base.AddLocationToPolyline(location.X + 12, location.Y + 7);
                base.AddLocationToPolyline(location.X + 12, location.Y + 1);
                base.AddLocationToPolyline(location.X, location.Y);
                isMirrored = false;
            }
            else if (orientation == Rt_Schematic.TRotationBy90.eRotate180)
            {
                // The base points with X negated and 8 subtracted from Y, so the outline starts
                // and ends at (X, Y-8) and extends toward -X.
                base.AddPolyline();
                base.AddLocationToPolyline(location.X + 0, location.Y - 8);
                base.AddLocationToPolyline(location.X - 4, location.Y - 7);
                base.AddLocationToPolyline(location.X - 4, location.Y - 1);
                base.AddLocationToPolyline(location.X - 16, location.Y + 0);
                base.AddLocationToPolyline(location.X - 12, location.Y - 1);
                base.AddLocationToPolyline(location.X - 12, location.Y - 7);
                base.AddLocationToPolyline(location.X + 0, location.Y - 8);
                isMirrored = true;
            }
            else
            {
                // Reached for any orientation not matched above. The base points are flipped
                // within the 0 to 8 band (new Y = 8 - Y), so X is unchanged and the outline starts
                // and ends at (X, Y+8).
                base.AddPolyline();
                base.AddLocationToPolyline(location.X, location.Y + 8);
                base.AddLocationToPolyline(location.X + 4, location.Y + 7);
                base.AddLocationToPolyline(location.X + 4, location.Y + 1);
                base.AddLocationToPolyline(location.X + 16, location.Y + 0);
                base.AddLocationToPolyline(location.X + 12, location.Y + 1);
                base.AddLocationToPolyline(location.X + 12, location.Y + 7);
                base.AddLocationToPolyline(location.X + 0, location.Y + 8);
                isMirrored = true;
            }
        }

        /// <summary>
        /// Four strokes in two parallel pairs, which cross each other. The second branch, taken for
        /// any rotation other than eRotate0 or eRotate90, negates every X offset and subtracts 1
        /// from every Y offset. For example, (-2, 0) becomes (2, -1) and (5, 2) becomes (-5, 1).
        /// </summary>
        protected override void LoadGraphicsFor_DigitalSignalIn(rt_basic.TLocation location, Rt_Schematic.TRotationBy90 orientation)
        {
            if ((orientation == Rt_Schematic.TRotationBy90.eRotate0) || (orientation == Rt_Schematic.TRotationBy90.eRotate90))
            {
                base.AddPolyline();
                base.AddLocationToPolyline(location.X - 2, location.Y + 0);
                base.AddLocationToPolyline(location.X + 3, location.Y + 0);
                base.AddPolyline();
                base.AddLocationToPolyline(location.X + 0, location.Y + 2);
                base.AddLocationToPolyline(location.X + 5, location.Y + 2);
                base.AddPolyline();
                base.AddLocationToPolyline(location.X - 1, location.Y - 1);
                base.AddLocationToPolyline(location.X + 2, location.Y + 3);
                base.AddPolyline();
                base.AddLocationToPolyline(location.X + 1, location.Y - 1);
                base.AddLocationToPolyline(location.X + 4, location.Y + 3);
            }
            else
            {
                base.AddPolyline();
                base.AddLocationToPolyline(location.X + 2, location.Y - 1);
                base.AddLocationToPolyline(location.X - 3, location.Y - 1);
                base.AddPolyline();
                base.AddLocationToPolyline(location.X + 0, location.Y + 1);
                base.AddLocationToPolyline(location.X - 5, location.Y + 1);
                base.AddPolyline();
                base.AddLocationToPolyline(location.X + 1, location.Y - 2);
                base.AddLocationToPolyline(location.X - 2, location.Y + 2);
                base.AddPolyline();
                base.AddLocationToPolyline(location.X - 1, location.Y - 2);
                base.AddLocationToPolyline(location.X - 4, location.Y + 2);
            }
        }

        /// <summary>
        /// A triangle with its tip at the location and its base along X+6 from Y-3 to Y+3, with a
        /// stem out to X+12. The stem is traced out and back along Y so that the whole shape stays
        /// one polyline, which ends at its starting point.
        /// </summary>
        protected override void LoadGraphicsFor_ShiftRight(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 0);
            base.AddLocationToPolyline(location.X + 6, location.Y + 3);
            base.AddLocationToPolyline(location.X + 6, location.Y + 0);
            base.AddLocationToPolyline(location.X + 12, location.Y + 0);
            base.AddLocationToPolyline(location.X + 6, location.Y + 0);
            base.AddLocationToPolyline(location.X + 6, location.Y - 3);
            base.AddLocationToPolyline(location.X + 0, location.Y + 0);
        }

        /// <summary>
        /// A stem from the location to X+3, then a triangle with its base along X+3 and its tip at
        /// (X+6, Y). The trace ends at (X+3, Y), the middle of the base, and is not returned to the
        /// location.
        /// </summary>
        protected override void LoadGraphicsFor_ShiftLeft(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 0);
            base.AddLocationToPolyline(location.X + 3, location.Y + 0);
            base.AddLocationToPolyline(location.X + 3, location.Y + 2);
            base.AddLocationToPolyline(location.X + 6, location.Y + 0);
            base.AddLocationToPolyline(location.X + 3, location.Y - 2);
            base.AddLocationToPolyline(location.X + 3, location.Y + 0);
        }

        /// <summary>
        /// Square bracket 22 units tall and 3 deep: it starts at (X, Y+11), runs out to X+3, down
        /// to Y-11 and back to X.
        /// </summary>
        protected override void LoadGraphicsFor_GroupLine(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 11);
            base.AddLocationToPolyline(location.X + 3, location.Y + 11);
            base.AddLocationToPolyline(location.X + 3, location.Y - 11);
            base.AddLocationToPolyline(location.X + 0, location.Y - 11);
        }

        /// <summary>
        /// Seven-point stroke from (X+1, Y) to (X+1, Y+6) that bulges out to (X+3, Y+3) at its
        /// middle.
        /// </summary>
        protected override void LoadGraphicsFor_GroupBinary(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 1, location.Y + 0);
            base.AddLocationToPolyline(location.X + 2, location.Y + 1);
            base.AddLocationToPolyline(location.X + 2, location.Y + 2);
            base.AddLocationToPolyline(location.X + 3, location.Y + 3);
            base.AddLocationToPolyline(location.X + 2, location.Y + 4);
            base.AddLocationToPolyline(location.X + 2, location.Y + 5);
            base.AddLocationToPolyline(location.X + 1, location.Y + 6);
        }

        /// <summary>
        /// The three-sided box from (X+40, Y+20) round to (X+40, Y-20) is open on its X+40 side.
        /// The arc call gets the point (X+40, Y), the middle of that open side, and the value 20,
        /// which is half the box's 40-unit height.
        /// </summary>
        protected override void LoadGraphicsFor_AndGate(rt_basic.TLocation location)
        {
            base.AddArc(location.X + 40, location.Y + 0, 20, 270, 90);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 40, location.Y + 20);
            base.AddLocationToPolyline(location.X + 0, location.Y + 20);
            base.AddLocationToPolyline(location.X + 0, location.Y - 20);
            base.AddLocationToPolyline(location.X + 40, location.Y - 20);
        }

        /// <summary>
        /// The first arc call gets the point (X-20, Y) and the value 28; that point lies about 28.3
        /// from both line ends at (X, Y±20). The lines at Y±20 run from X to X+30, the short stubs
        /// at Y±10 are 6 units long, and the two closing arc calls get the points (X+30, Y∓20) and
        /// the value 40.
        /// </summary>
        protected override void LoadGraphicsFor_OrGate(rt_basic.TLocation location)
        {
            base.AddArc(location.X - 20, location.Y, 28, 315, 45);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 20);
            base.AddLocationToPolyline(location.X + 30, location.Y + 20);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y - 20);
            base.AddLocationToPolyline(location.X + 30, location.Y - 20);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 10);
            base.AddLocationToPolyline(location.X + 6, location.Y + 10);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y - 10);
            base.AddLocationToPolyline(location.X + 6, location.Y - 10);
            base.AddArc(location.X + 30, location.Y - 20, 40, 30, 90);
            base.AddArc(location.X + 30, location.Y + 20, 40, 270, 330);
        }

        /// <summary>
        /// Same layout as OrGate with an extra arc call at X-15, 5 units to the right of the X-20
        /// one. The lines at Y±20 and the two closing arcs are also shifted 5 units toward +X,
        /// while the stubs at Y±10 stay at X to X+6.
        /// </summary>
        protected override void LoadGraphicsFor_XorGate(rt_basic.TLocation location)
        {
            base.AddArc(location.X - 15, location.Y, 28, 315, 45);
            base.AddArc(location.X - 20, location.Y, 28, 315, 45);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 5, location.Y + 20);
            base.AddLocationToPolyline(location.X + 35, location.Y + 20);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 5, location.Y - 20);
            base.AddLocationToPolyline(location.X + 35, location.Y - 20);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 10);
            base.AddLocationToPolyline(location.X + 6, location.Y + 10);
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y - 10);
            base.AddLocationToPolyline(location.X + 6, location.Y - 10);
            base.AddArc(location.X + 35, location.Y - 20, 40, 30, 90);
            base.AddArc(location.X + 35, location.Y + 20, 40, 270, 330);
        }

        /// <summary>
        /// Closed triangle 40 units wide: its base runs along X from Y+20 to Y-20, and its apex is
        /// at (X+40, Y). The fourth point repeats the first to close it.
        /// </summary>
        protected override void LoadGraphicsFor_Invertor(rt_basic.TLocation location)
        {
            base.AddPolyline();
            base.AddLocationToPolyline(location.X + 0, location.Y + 20);
            base.AddLocationToPolyline(location.X + 0, location.Y - 20);
            base.AddLocationToPolyline(location.X + 40, location.Y + 0);
            base.AddLocationToPolyline(location.X + 0, location.Y + 20);
        }
    }
}
