/*
 * Reshapes one wire while a hot spot it is attached to is dragged, placing bends with per-group
 * offsets (Offset, MaxOffset and start/end deltas) held in groupX and groupY. The constructor
 * copies the vertex indices from a StaggerIndexedWire, records the original positions of the
 * vertex to change and the vertex to keep, the line mode active at start and an anchor location,
 * then derives per-axis directions and infers a line mode from the existing geometry. Each Update
 * call recomputes the changed vertex, and the optional second changed vertex, from the anchor and
 * the live hot spot with one of five line-mode strategies and writes them into the wire.
 * NeedResetAnchors and ResetAnchors move the anchor further along the wire when the hot spot
 * crosses the kept vertex, and RestoreVertices writes recorded positions back. The static
 * comparers order items for the engine, and NativeStaggeredWireList checks whether a wire vertex
 * is already claimed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rt_Schematic;
using rt_basic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Wire;
using SCHInterfaces;
using ISchDataObject = RT_SchDataModel.ISchDataObject;

namespace Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger
{
    /// <summary>
    /// Vertex indices are 1-based: range checks accept 1 through GetState_VerticesCount(), and an
    /// index of 0 marks an absent vertex, which the accessors below handle by falling back to
    /// another vertex or returning int.MaxValue.
    /// </summary>
    public class NativeStaggeredWire : Melnotro.Sch.DataModel.Interfaces.IDraggedItem
    {
        /// <summary>
        /// Engine that supplies wire orientations, hot-spot counts, the group reset state and the
        /// vertex-moving notification used below.
        /// </summary>
        private readonly NativeNetStaggerEngine owner;

        /// <summary>
        /// HotSpot() reads hotSpotArray at hotSpotIndex on every call, so each Update sees the
        /// position the drag has reached rather than one taken at construction.
        /// </summary>
        private readonly SCHInterfaces.IHotSpotArray hotSpotArray;
        private readonly int                         hotSpotIndex;

        /// <summary>
        /// Line mode current when the item was built; Update compares it with
        /// ObjectDraggerUtils.CurrentLineMode to tell whether an auxiliary T-junction wire should
        /// switch to the global mode.
        /// </summary>
        private readonly Rt_Schematic.TLinePlaceMode startLineMode;
        /// <summary>
        /// Per-axis stagger state: Start90 and End90 use groupX for horizontal wires and groupY for
        /// vertical ones, while the direction checks read both.
        /// </summary>
        private readonly StaggerOrientedGroup        groupX = new();
        private readonly StaggerOrientedGroup        groupY = new();
        /// <summary>
        /// Fixed end that Update bends from: the kept vertex when there is one, otherwise the
        /// changed vertex; ResetAnchors moves it to the new kept vertex.
        /// </summary>
        private          rt_basic.TLocation          tempLocation;

        /// <summary>
        /// True when the changed vertex and the kept vertex coincide; only then do Start90 and
        /// End90 fill the second changed vertex and apply the stagger offsets.
        /// </summary>
        private          bool                        isAuxiliary;
        /// <summary>
        /// Line mode inferred from the wire's shape, used by Update unless the auxiliary rule picks
        /// the current global mode instead.
        /// </summary>
        private          Rt_Schematic.TLinePlaceMode wasLineMode;
        /// <summary>
        /// Kept-vertex position as recorded before the last ResetAnchors; Start90 and End90 place
        /// the jog on its coordinate while the owner reports the group as not fully reset.
        /// </summary>
        private          rt_basic.TLocation          vertexToBeKeptConstBeforeReset;
        /// <summary>
        /// Positions that RestoreVertices writes back; ResetAnchors records them again from the
        /// wire after it moves vertices.
        /// </summary>
        private          rt_basic.TLocation          vertexToBeKeptConstOrig;
        private          rt_basic.TLocation          vertexToBeChangedOrig;

        /// <summary>
        /// Key passed to owner.IsAllStaggeredReset; null until SetGroupName is called.
        /// </summary>
        public string GroupName { get; private set; }

        /// <summary>
        /// List classes compare this by reference, so two items match only when they hold the very
        /// same wire object.
        /// </summary>
        public SCHInterfaces.IWire WireToBeChanged { get; }

        /// <summary>
        /// Vertex that stays in place while the hot spot moves, 0 when absent; ResetAnchors may
        /// advance it one vertex further from the hot spot.
        /// </summary>
        public int VertexToBeKeptConstIndex { get; private set; }

        /// <summary>
        /// Optional second vertex moved along with VertexToBeChangedIndex, 0 meaning none;
        /// ResetAnchors may assign it the former kept index.
        /// </summary>
        public int VertexToBeChanged1Index { get; private set; }

        public int VertexToBeChangedIndex { get; }

        public int VertexAtHotSpotIndex { get; }

        public int VertexConnectionIndex { get; }

        public bool IsTJunction { get; }

        public ObjectDraggerUtils.WireOrientation WireOrientation { get; private set; }

        /// <summary>
        /// Set once ResetAnchors has moved vertices; Start90 and End90 then read
        /// vertexToBeKeptConstBeforeReset.
        /// </summary>
        public bool WasReset { get; private set; }

        public bool IsWireHalfBendable { get; private set; }

        /// <summary>
        /// Order matters here: the indices must be copied before original positions are read, and
        /// tempLocation must be set before GetDirections, which measures OriginalDirection from it.
        /// </summary>
        public NativeStaggeredWire(NativeNetStaggerEngine owner, StaggerIndexedWire indexedWire, bool isWireHalfBendable)
        {
            this.owner = owner;

            hotSpotArray = indexedWire.HotSpotArray;
            hotSpotIndex = indexedWire.HotSpotIndex;

            VertexToBeChanged1Index  = indexedWire.VertexToBeChanged1Index;
            WireToBeChanged          = indexedWire.WireToBeChanged;
            VertexToBeKeptConstIndex = indexedWire.VertexToBeKeptConstIndex;
            VertexToBeChangedIndex   = indexedWire.VertexToBeChangedIndex;
            VertexAtHotSpotIndex     = indexedWire.VertexAtHotSpotIndex;
            IsTJunction              = indexedWire.IsTJunction;

            vertexToBeKeptConstOrig = VertexToBeKeptConst();
            vertexToBeChangedOrig   = VertexToBeChanged();
            startLineMode           = ObjectDraggerUtils.CurrentLineMode;
            // With a kept vertex, DecideOnOrthogonalMode infers the mode from the three points,
            // and the kept vertex's side of the hot spot on each axis is recorded so
            // NeedResetAnchors can later detect a flip.
            if (VertexToBeKeptConstIndex > 0)
            {
                tempLocation                       = VertexToBeKeptConst();
                groupX.KeptConstHotSpotDirectionOrig = CalcConstHotSpotDirectionX;
                groupY.KeptConstHotSpotDirectionOrig = CalcConstHotSpotDirectionY;
                GetDirections();
                DecideOnOrthogonalMode();
            }
            else
            {
                // Without a kept vertex the changed vertex is the anchor, no flip is tracked and
                // isAuxiliary stays false. The mode is FIXED_X when the changed vertex shares the
                // hot spot's row, FIXED_Y when it shares its column, and otherwise wasLineMode
                // keeps its default value.
                tempLocation                       = VertexToBeChanged();
                groupX.KeptConstHotSpotDirectionOrig = 0;
                groupY.KeptConstHotSpotDirectionOrig = 0;
                GetDirections();
                if (VertexToBeChanged().Y == HotSpot().Y)
                {
                    wasLineMode = Rt_Schematic.TLinePlaceMode.LINEPLACE_FIXED_X;
                }
                else if (VertexToBeChanged().X == HotSpot().X)
                {
                    wasLineMode = Rt_Schematic.TLinePlaceMode.LINEPLACE_FIXED_Y;
                }
            }

            // Computed last because the scan uses hotSpotArray, owner and the vertex indices set
            // above.
            VertexConnectionIndex  = GetVertexConnectionIndex();
            WasReset               = false;
            IsWireHalfBendable = isWireHalfBendable;
        }

        public void SetGroupName(string groupName)
        {
            GroupName = groupName;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for any orientation other than the two axes.
        /// </summary>
        public StaggerOrientedGroup GetGroup(StaggerOrientation orientation)
        {
            return orientation switch
            {
                StaggerOrientation.StaggerOrientedX => groupX,
                StaggerOrientation.StaggerOrientedY => groupY,
                _                                   => throw new ArgumentOutOfRangeException(nameof(orientation), orientation, null),
            };
        }

        /// <summary>
        /// Comparison for sorting by descending keys: each step returns location2 minus location1,
        /// so larger WireOrientation values come first, then larger groupX directions, then larger
        /// hot-spot X and finally Y. Items with no hot-spot vertex report int.MaxValue for both
        /// coordinates.
        /// </summary>
        public static int CompareLocationsX(NativeStaggeredWire location1, NativeStaggeredWire location2)
        {
            int result = (int)location2.WireOrientation - (int)location1.WireOrientation;

            if (result == 0)
            {
                result = location2.groupX.OriginalDirection - location1.groupX.OriginalDirection;
            }

            if (result == 0)
            {
                result = location2.GetVertexAtHotSpotX() - location1.GetVertexAtHotSpotX();
            }

            if (result == 0)
            {
                result = location2.GetVertexAtHotSpotY() - location1.GetVertexAtHotSpotY();
            }

            return result;
        }

        /// <summary>
        /// Same ordering as CompareLocationsX, but using groupY's direction and comparing Y before
        /// X.
        /// </summary>
        public static int CompareLocationsY(NativeStaggeredWire location1, NativeStaggeredWire location2)
        {
            int result = (int)location2.WireOrientation - (int)location1.WireOrientation;

            if (result == 0)
            {
                result = location2.groupY.OriginalDirection - location1.groupY.OriginalDirection;
            }

            if (result == 0)
            {
                result = location2.GetVertexAtHotSpotY() - location1.GetVertexAtHotSpotY();
            }

            if (result == 0)
            {
                result = location2.GetVertexAtHotSpotX() - location1.GetVertexAtHotSpotX();
            }

            return result;
        }

        /// <summary>
        /// Bends from location1 (the anchor in Update) toward location2 (the hot spot) with the
        /// first leg along the anchor's column. For a staggered vertical wire the two changed
        /// vertices become (anchor X, Y) and (hot spot X, Y), so the horizontal jog runs at a row Y
        /// offset forward from the anchor.
        /// </summary>
        private void Start90(rt_basic.TLocation location1, rt_basic.TLocation location2, ref rt_basic.TLocation breakPoint,
                             ref rt_basic.TLocation breakPoint1)
        {
            // Plain bend at (anchor X, hot spot Y), used whenever no stagger applies.
            breakPoint.X = location1.X;
            breakPoint.Y = location2.Y;

            // Only an auxiliary wire with a second changed vertex is staggered; otherwise
            // breakPoint1 keeps the value the caller passed in.
            if (!isAuxiliary||VertexToBeChanged1Index==0)
            {
                return;
            }

            breakPoint1 = breakPoint;

            // A T-junction keeps both changed vertices on the plain bend.
            if (IsTJunction)
            {
                return;
            }

            int xSign = Math.Sign(location2.X - location1.X);
            int ySign = Math.Sign(location2.Y - location1.Y);

            if (WireOrientation == ObjectDraggerUtils.WireOrientation.Vertical)
            {
                if (groupY.DisableStep)
                {
                    return;
                }

                // If neither axis has a direction yet, the vertical direction is taken from the
                // current drag and then stays fixed for later calls.
                if (groupY.OriginalDirection == 0 && groupX.OriginalDirection == 0)
                {
                    groupY.OriginalDirection = ySign;
                }

                int startPointDelta = groupY.OriginalDirection == 1 ? groupY.StartMaxDelta : groupY.StartMinDelta;

                // After a reset, while the owner reports the group as not all reset, the jog stays
                // on the row of the kept vertex as it was before the reset.
                if (WasReset && !owner.IsAllStaggeredReset(GroupName))
                {
                    breakPoint.Y = vertexToBeKeptConstBeforeReset.Y;
                }
                else if (xSign > 0)
                {
                    // Example: anchor (0,0), hot spot (100,50), OriginalDirection 1, StartMaxDelta
                    // 10 and Offset 20 give Y = 0 + 1 × (10 + 20) = 30.
                    breakPoint.Y = location1.Y + groupY.OriginalDirection * (startPointDelta + groupY.Offset);
                }
                else if (xSign < 0)
                {
                    // Dragging left mirrors the offset inside MaxOffset, which reverses the
                    // stacking order. With MaxOffset 40, an item with Offset 20 still gets 30, but
                    // one with Offset 0 gets 50 instead of 10. When xSign is 0 neither branch runs
                    // and Y stays at the hot spot's row.
                    breakPoint.Y = location1.Y + groupY.OriginalDirection * (groupY.MaxOffset + startPointDelta - groupY.Offset);
                }
                

                // When the hot spot lies in the original direction, the jog is clamped so it does
                // not pass the hot spot: in the example above, a hot spot at (100,20) gives
                // min(30,20) = 20.
                if (ySign == groupY.OriginalDirection || ySign == 0)
                {
                    if (ySign == 1 || (ySign == 0 && groupY.OriginalDirection == 1))
                    {
                        breakPoint.Y = Math.Min(breakPoint.Y, location2.Y);
                    }
                    else
                    {
                        breakPoint.Y = Math.Max(breakPoint.Y, location2.Y);
                    }
                }

                // breakPoint ends in the hot spot's column and breakPoint1 in the anchor's column,
                // both on the jog row.
                breakPoint.X  = location2.X;
                breakPoint1.Y = breakPoint.Y;
                breakPoint1.X = location1.X;
            }
            else if (WireOrientation == ObjectDraggerUtils.WireOrientation.Horizontal)
            {
                // Horizontal wires mirror the vertical case with the axes swapped: the jog becomes
                // a column whose X is offset from the anchor, with the branch chosen by the sign
                // of the vertical drag.
                if (groupX.DisableStep)
                {
                    return;
                }

                if (groupX.OriginalDirection == 0 && groupY.OriginalDirection == 0)
                {
                    groupX.OriginalDirection = xSign;
                }

                int startPointDelta = groupX.OriginalDirection == 1 ? groupX.StartMaxDelta : groupX.StartMinDelta;

                if (WasReset && !owner.IsAllStaggeredReset(GroupName))
                {
                    breakPoint.X = vertexToBeKeptConstBeforeReset.X;
                }
                else if (ySign > 0)
                {
                    breakPoint.X = location1.X + groupX.OriginalDirection * (startPointDelta + groupX.Offset);
                }
                else if (ySign < 0)
                {
                    breakPoint.X = location1.X + groupX.OriginalDirection * (groupX.MaxOffset + startPointDelta - groupX.Offset);
                }
                

                if (xSign == groupX.OriginalDirection || xSign == 0)
                {
                    if (xSign == 1 || (xSign == 0 && groupX.OriginalDirection == 1))
                    {
                        breakPoint.X = Math.Min(breakPoint.X, location2.X);
                    }
                    else
                    {
                        breakPoint.X = Math.Max(breakPoint.X, location2.X);
                    }
                }

                // breakPoint ends on the hot spot's row and breakPoint1 on the anchor's row, both
                // in the jog column.
                breakPoint.Y  = location2.Y;
                breakPoint1.X = breakPoint.X;
                breakPoint1.Y = location1.Y;
            }
        }

        /// <summary>
        /// Counterpart of Start90 whose plain bend is (hot spot X, anchor Y), so the first leg from
        /// the anchor runs along its row. When staggered, the jog is measured back from the hot
        /// spot rather than forward from the anchor, the end deltas replace the start deltas with
        /// the min/max choice reversed, and the drag-sign branches are swapped.
        /// </summary>
        private void End90(rt_basic.TLocation location1, rt_basic.TLocation location2, ref rt_basic.TLocation breakPoint,
                           ref rt_basic.TLocation breakPoint1)
        {
            breakPoint.X = location2.X;
            breakPoint.Y = location1.Y;
            if (!isAuxiliary || VertexToBeChanged1Index == 0)
            {
                return;
            }

            breakPoint1 = breakPoint;

            if (IsTJunction)
            {
                return;
            }

            int xSign = Math.Sign(location2.X - location1.X);
            int ySign = Math.Sign(location2.Y - location1.Y);

            if (WireOrientation == ObjectDraggerUtils.WireOrientation.Vertical)
            {
                if (groupY.DisableStep)
                {
                    return;
                }

                if (groupY.OriginalDirection == 0 && groupX.OriginalDirection == 0)
                {
                    groupY.OriginalDirection = ySign;
                }

                int endPointDelta = groupY.OriginalDirection == 1 ? groupY.EndMinDelta : groupY.EndMaxDelta;

                if (WasReset && !owner.IsAllStaggeredReset(GroupName))
                {
                    breakPoint.Y = Math.Min(location2.Y, vertexToBeKeptConstBeforeReset.Y);
                }
                else if (xSign < 0)
                {
                    // Example: anchor (0,0), hot spot (−100,50), OriginalDirection 1, EndMinDelta
                    // 10 and Offset 20 give xSign −1, so Y = 50 − (10 + 20) = 20.
                    breakPoint.Y = location2.Y - groupY.OriginalDirection * (endPointDelta + groupY.Offset);
                }
                else if (xSign > 0)
                {
                    breakPoint.Y = location2.Y - groupY.OriginalDirection * (groupY.MaxOffset + endPointDelta - groupY.Offset);
                }
                

                // Here the clamp keeps the jog from passing the anchor rather than the hot spot:
                // with the hot spot at (−100,20) the formula gives −10, and max(−10, 0) = 0.
                if (ySign == groupY.OriginalDirection || ySign == 0)
                {
                    if (ySign == 1 || (ySign == 0 && groupY.OriginalDirection == 1))
                    {
                        breakPoint.Y = Math.Max(breakPoint.Y, location1.Y);
                    }
                    else
                    {
                        breakPoint.Y = Math.Min(breakPoint.Y, location1.Y);
                    }
                }

                breakPoint.X  = location2.X;
                breakPoint1.Y = breakPoint.Y;
                breakPoint1.X = location1.X;
            }
            else if (WireOrientation == ObjectDraggerUtils.WireOrientation.Horizontal)
            {
                // The horizontal case mirrors the vertical one with X and Y exchanged.
                if (groupX.DisableStep)
                {
                    return;
                }

                if (groupX.OriginalDirection == 0 && groupY.OriginalDirection == 0)
                {
                    groupX.OriginalDirection = xSign;
                }

                int endPointDelta = groupX.OriginalDirection == 1 ? groupX.EndMinDelta : groupX.EndMaxDelta;

                if (WasReset && !owner.IsAllStaggeredReset(GroupName))
                {
                    breakPoint.X = Math.Min(location2.X, vertexToBeKeptConstBeforeReset.X);
                }
                else if (ySign < 0)
                {
                    breakPoint.X = location2.X - groupX.OriginalDirection * (endPointDelta + groupX.Offset);
                }
                else if (ySign > 0)
                {
                    breakPoint.X = location2.X - groupX.OriginalDirection * (groupX.MaxOffset + endPointDelta - groupX.Offset);
                }

                if (xSign == groupX.OriginalDirection || xSign == 0)
                {
                    if (xSign == 1 || (xSign == 0 && groupX.OriginalDirection == 1))
                    {
                        breakPoint.X = Math.Max(breakPoint.X, location1.X);
                    }
                    else
                    {
                        breakPoint.X = Math.Min(breakPoint.X, location1.X);
                    }
                }

                breakPoint.Y  = location2.Y;
                breakPoint1.X = breakPoint.X;
                breakPoint1.Y = location1.Y;
            }
        }

        /// <summary>
        /// Diagonal-first route: a 45° leg from location1 covers the shorter of the two distances,
        /// then a straight leg along the other axis reaches location2, and both changed vertices
        /// get this same bend. Example: anchor (0,0) and hot spot (30,80) give xAbs 30 &lt; yAbs
        /// 80, so the bend is (30,30).
        /// </summary>
        private static void Start45(rt_basic.TLocation location1, rt_basic.TLocation location2, ref rt_basic.TLocation breakPoint,
                                    ref rt_basic.TLocation breakPoint1)
        {
            // Signs default to 1 so a zero distance still yields a bend; dividing a nonzero delta
            // by its absolute value gives −1 or 1.
            int xSign = 1;
            int ySign = 1;
            int xAbs  = Math.Abs(location2.X - location1.X);
            int yAbs  = Math.Abs(location2.Y - location1.Y);
            if (xAbs != 0)
            {
                xSign = (location2.X - location1.X) / xAbs;
            }

            if (yAbs != 0)
            {
                ySign = (location2.Y - location1.Y) / yAbs;
            }

            // Equal distances take the else branch, which puts the bend on location2 itself:
            // anchor (0,0) and hot spot (40,40) give (40,40).
            if (xAbs < yAbs)
            {
                breakPoint.X = location2.X;
                breakPoint.Y = location1.Y + xAbs * ySign;
            }
            else
            {
                breakPoint.X = location1.X + yAbs * xSign;
                breakPoint.Y = location2.Y;
            }

            breakPoint1 = breakPoint;
        }

        /// <summary>
        /// Straight-first route: the straight leg leaves location1 and the 45° leg ends on
        /// location2. Example: anchor (0,0) and hot spot (30,80) give the bend (0, 80 − 30) =
        /// (0,50).
        /// </summary>
        private static void End45(rt_basic.TLocation location1, rt_basic.TLocation location2, ref rt_basic.TLocation breakPoint,
                                  ref rt_basic.TLocation breakPoint1)
        {
            int xSign = 1;
            int ySign = 1;
            int xAbs  = Math.Abs(location2.X - location1.X);
            int yAbs  = Math.Abs(location2.Y - location1.Y);
            if (xAbs != 0)
            {
                xSign = (location2.X - location1.X) / xAbs;
            }

            if (yAbs != 0)
            {
                ySign = (location2.Y - location1.Y) / yAbs;
            }

            if (xAbs < yAbs)
            {
                breakPoint.X = location1.X;
                breakPoint.Y = location2.Y - xAbs * ySign;
            }
            else
            {
                breakPoint.X = location2.X - yAbs * xSign;
                breakPoint.Y = location1.Y;
            }

            breakPoint1 = breakPoint;
        }

        /// <summary>
        /// Side of the hot spot on which the kept vertex lies, as −1, 0 or 1; it is computed on
        /// each read, so it changes as the hot spot moves.
        /// </summary>
        public int CalcConstHotSpotDirectionX => Math.Sign(VertexToBeKeptConst().X - HotSpot().X);

        public int CalcConstHotSpotDirectionY => Math.Sign(VertexToBeKeptConst().Y - HotSpot().Y);

        /// <summary>
        /// Index one step beyond the kept vertex, continuing away from the hot spot, or 0 when that
        /// falls outside 1..count. Example: kept 3 and hot spot 1 give 4, while kept 3 and hot spot
        /// 5 give 2. A kept index of 0 with a positive hot-spot index gives −1, so the result is 0.
        /// </summary>
        public int VertexBeforeKeptConstIndex
        {
            get
            {
                int idx = VertexToBeKeptConstIndex + Math.Sign(value: VertexToBeKeptConstIndex - VertexAtHotSpotIndex);
                if (idx < 1 || idx > WireToBeChanged.GetState_VerticesCount())
                {
                    return 0;
                }

                return idx;
            }
        }

        /// <summary>
        /// Scans from VertexToBeChangedIndex, inclusive, toward the last vertex if the hot spot is
        /// at or before it, otherwise toward vertex 1. It returns the first vertex that lies on no
        /// hot spot of the dragged array but is counted at more than one hot spot on the sheet by
        /// the owner, and 0 if there is none or the wire is inserted.
        /// </summary>
        private int GetVertexConnectionIndex()
        {
            if (ObjectDraggerUtils.IsWireInserted(WireToBeChanged))
            {
                return 0;
            }

            if (VertexAtHotSpotIndex <= VertexToBeChangedIndex)
            {
                int count = WireToBeChanged.GetState_VerticesCount();
                for (int i = VertexToBeChangedIndex; i <= count; i++)
                {
                    rt_basic.TLocation point = WireToBeChanged.GetState_Vertex(i);
                    if (hotSpotArray.GetState_AllLocationOnHotSpot(point) == 0 && owner.CountHotSpotsOnSheetMoreThan(WireToBeChanged, point, 1))
                    {
                        return i;
                    }
                }
            }
            else
            {
                for (int i = VertexToBeChangedIndex; i > 0; i--)
                {
                    rt_basic.TLocation point = WireToBeChanged.GetState_Vertex(i);
                    if (hotSpotArray.GetState_AllLocationOnHotSpot(point) == 0 && owner.CountHotSpotsOnSheetMoreThan(WireToBeChanged, point, 1))
                    {
                        return i;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Runs on each drag step, and a wire belonging to a schematic block is left untouched. The
        /// mode is the one inferred earlier, except that an auxiliary wire follows the current
        /// global line mode; an auxiliary T-junction does so only once the global mode differs from
        /// the one at start.
        /// </summary>
        public void Update()
        {
            if (WireToBeChanged.GetState_IsSchematicBlockObject())
            {
                return;
            }

            Rt_Schematic.TLinePlaceMode wireMode = wasLineMode;
            if (isAuxiliary && (!IsTJunction || startLineMode != ObjectDraggerUtils.CurrentLineMode))
            {
                wireMode = ObjectDraggerUtils.CurrentLineMode;
            }

            // Both targets start at the current vertex positions, so a mode the switch does not
            // handle writes them back unchanged.
            rt_basic.TLocation location1   = VertexToBeChanged();
            rt_basic.TLocation location1_1 = VertexToBeChanged1();
            switch (wireMode)
            {
                // Without constraints both changed vertices collapse onto the hot spot.
                case Rt_Schematic.TLinePlaceMode.LINEPLACE_NO_CONSTRAINTS:
                    location1   = HotSpot();
                    location1_1 = HotSpot();
                    break;

                case Rt_Schematic.TLinePlaceMode.LINEPLACE_FIXED_X:
                    Start90(tempLocation, HotSpot(), ref location1, ref location1_1);
                    break;

                case Rt_Schematic.TLinePlaceMode.LINEPLACE_FIXED_Y:
                    End90(tempLocation, HotSpot(), ref location1, ref location1_1);
                    break;

                case Rt_Schematic.TLinePlaceMode.LINEPLACE_DIAGONAL_XY:
                    Start45(tempLocation, HotSpot(), ref location1, ref location1_1);
                    break;

                case Rt_Schematic.TLinePlaceMode.LINEPLACE_DIAGONAL_YX:
                    End45(tempLocation, HotSpot(), ref location1, ref location1_1);
                    break;
            }

            // The second changed vertex is written only when one exists; otherwise location1_1 is
            // discarded.
            WireToBeChanged.SetState_Vertex(VertexToBeChangedIndex, location1);
            if (VertexToBeChanged1Index > 0)
            {
                WireToBeChanged.SetState_Vertex(VertexToBeChanged1Index, location1_1);
            }
        }

        /// <summary>
        /// Picks the line mode that reproduces the wire's current corner, testing in order. An
        /// auxiliary wire gets DIAGONAL_XY. A changed vertex at (kept X, hot spot Y) gets FIXED_X,
        /// matching Start90's bend, and one at (hot spot X, kept Y) gets FIXED_Y, matching End90's.
        /// One sharing a row or column with the hot spot gets DIAGONAL_XY, one sharing a row or
        /// column with the kept vertex gets DIAGONAL_YX, and anything else gets NO_CONSTRAINTS.
        /// </summary>
        public void DecideOnOrthogonalMode()
        {
            isAuxiliary = GeometryUtils.LocationsEqual(VertexToBeChanged(), VertexToBeKeptConst());
            // An auxiliary T-junction while the global mode is FIXED_X or FIXED_Y falls through to
            // the geometric tests below instead.
            if (isAuxiliary
                && (!IsTJunction || !ObjectDraggerUtils.CurrentLineMode.OneOf(Rt_Schematic.TLinePlaceMode.LINEPLACE_FIXED_X,
                                                                              Rt_Schematic.TLinePlaceMode.LINEPLACE_FIXED_Y)))
            {
                wasLineMode = Rt_Schematic.TLinePlaceMode.LINEPLACE_DIAGONAL_XY;
            }
            else if (VertexToBeChanged().X == VertexToBeKeptConst().X && VertexToBeChanged().Y == HotSpot().Y)
            {
                // Example: kept (0,0), hot spot (50,40) and changed (0,40) give FIXED_X.
                wasLineMode = Rt_Schematic.TLinePlaceMode.LINEPLACE_FIXED_X;
            }
            else if (VertexToBeChanged().X == HotSpot().X && VertexToBeChanged().Y == VertexToBeKeptConst().Y)
            {
                wasLineMode = Rt_Schematic.TLinePlaceMode.LINEPLACE_FIXED_Y;
            }
            else if (VertexToBeChanged().Y == HotSpot().Y || VertexToBeChanged().X == HotSpot().X)
            {
                wasLineMode = Rt_Schematic.TLinePlaceMode.LINEPLACE_DIAGONAL_XY;
            }
            else if (VertexToBeChanged().Y == VertexToBeKeptConst().Y || VertexToBeChanged().X == VertexToBeKeptConst().X)
            {
                wasLineMode = Rt_Schematic.TLinePlaceMode.LINEPLACE_DIAGONAL_YX;
            }
            else
            {
                wasLineMode = Rt_Schematic.TLinePlaceMode.LINEPLACE_NO_CONSTRAINTS;
            }
        }

        /// <summary>
        /// curSegmentDir is the step along the vertex list from the hot-spot vertex toward the kept
        /// vertex. The first segment's orientation decides which group gets an OriginalDirection,
        /// the sign of the hot spot relative to tempLocation on that axis, while the other group is
        /// reset to 0.
        /// </summary>
        public void GetDirections()
        {
            int curSegmentDir = Math.Sign(VertexToBeKeptConstIndex - VertexAtHotSpotIndex);
            WireOrientation     = owner.GetWireOrientation(WireToBeChanged, VertexAtHotSpotIndex, curSegmentDir);
            groupX.OriginalDirection = 0;
            groupY.OriginalDirection = 0;

            switch (WireOrientation)
            {
                case ObjectDraggerUtils.WireOrientation.Horizontal:
                    groupX.OriginalDirection = Math.Sign(HotSpot().X - tempLocation.X);
                    break;

                case ObjectDraggerUtils.WireOrientation.Vertical:
                    groupY.OriginalDirection = Math.Sign(HotSpot().Y - tempLocation.Y);
                    break;
            }

            groupX.SecondSegmentDirection = 0;
            groupY.SecondSegmentDirection = 0;

            // The next segment runs from idx to idx2, and its SecondSegmentDirection is the sign
            // of idx minus idx2 on its own axis, pointing back toward the hot spot. Example: hot
            // spot 1 and kept 3 on a four-vertex wire give idx 2 and idx2 3.
            int idx  = VertexAtHotSpotIndex + curSegmentDir;
            int idx2 = idx + curSegmentDir;
            // Both vertices must exist; otherwise both SecondSegmentDirection values stay 0.
            if (idx < 1 || idx > WireToBeChanged.GetState_VerticesCount() || idx2 < 1 || idx2 > WireToBeChanged.GetState_VerticesCount())
            {
                return;
            }

            switch (owner.GetWireOrientation(WireToBeChanged, idx, curSegmentDir))
            {
                case ObjectDraggerUtils.WireOrientation.Horizontal:
                    groupX.SecondSegmentDirection =
                        Math.Sign(WireToBeChanged.GetState_Vertex(idx).X - WireToBeChanged.GetState_Vertex(idx2).X);
                    break;

                case ObjectDraggerUtils.WireOrientation.Vertical:
                    groupY.SecondSegmentDirection =
                        Math.Sign(WireToBeChanged.GetState_Vertex(idx).Y - WireToBeChanged.GetState_Vertex(idx2).Y);
                    break;
            }
        }

        /// <summary>
        /// Never true for T-junctions, when there is no vertex beyond the kept one, or when the
        /// owner counts more than one hot spot at the kept vertex. Otherwise true once the hot spot
        /// has crossed the kept vertex relative to the recorded signs.
        /// </summary>
        public bool NeedResetAnchors()
        {
            // Along the wire's own axis: true when the recorded sign and the current sign are both
            // nonzero and differ.
            bool AfterStairSegmentDirectionChanged()
            {
                return WireOrientation == ObjectDraggerUtils.WireOrientation.Vertical && groupY.KeptConstHotSpotDirectionOrig != 0
                    && CalcConstHotSpotDirectionY != 0 && groupY.KeptConstHotSpotDirectionOrig != CalcConstHotSpotDirectionY
                    || WireOrientation == ObjectDraggerUtils.WireOrientation.Horizontal && groupX.KeptConstHotSpotDirectionOrig != 0
                    && CalcConstHotSpotDirectionX != 0 && groupX.KeptConstHotSpotDirectionOrig != CalcConstHotSpotDirectionX;
            }

            // Across the wire's axis: true when the recorded sign is nonzero and the current one
            // differs, including becoming 0. Example: a vertical wire whose kept vertex started
            // right of the hot spot (groupX sign 1) turns true once the hot spot reaches or passes
            // the kept vertex's X.
            bool StairDirectionChanged()
            {
                return WireOrientation == ObjectDraggerUtils.WireOrientation.Vertical && groupX.KeptConstHotSpotDirectionOrig != 0
                    && groupX.KeptConstHotSpotDirectionOrig != CalcConstHotSpotDirectionX
                    || WireOrientation == ObjectDraggerUtils.WireOrientation.Horizontal && groupY.KeptConstHotSpotDirectionOrig != 0
                    && groupY.KeptConstHotSpotDirectionOrig != CalcConstHotSpotDirectionY;
            }

            if (IsTJunction || VertexBeforeKeptConstIndex == 0 || owner.CountHotSpotsOnSheetMoreThan(WireToBeChanged, VertexToBeKeptConst(), 1))
            {
                return false;
            }

            // ResetAnchors sets both recorded signs to 0, which makes both checks false until they
            // are set again.
            return StairDirectionChanged() || AfterStairSegmentDirectionChanged();
        }

        /// <summary>
        /// Moves the anchor further from the hot spot by folding vertices onto positions farther
        /// along the wire. The owner is notified of the planned moves before they are applied, and
        /// then the anchor, originals and flags are recorded again for the new geometry.
        /// </summary>
        public void ResetAnchors()
        {
            if (IsTJunction || VertexBeforeKeptConstIndex == 0)
            {
                return;
            }

            List<(int Index, rt_basic.TLocation NewLocation)> moveVertexList = new();

            // Skips vertices already at their target, so the owner is told only about real moves.
            void AddVertexToMovingList(int vertexIndex, rt_basic.TLocation newLocation)
            {
                if (GeometryUtils.LocationsEqual(WireToBeChanged.GetState_Vertex(vertexIndex), newLocation))
                {
                    return;
                }

                moveVertexList.Add(new(vertexIndex, newLocation));
            }

            rt_basic.TLocation vertexBeforeKeptConst    = VertexBeforeKeptConst();
            // Index two steps beyond the kept vertex. Example: hot spot 1, changed 2 and kept 3 on
            // six vertices give VertexBeforeKeptConstIndex 4 and this index 5, so vertex 2 moves
            // to vertex 4's position and vertices 3 and 4 move to vertex 5's.
            int                vertexBeforeKeptConstIdx = VertexBeforeKeptConstIndex + Math.Sign(VertexBeforeKeptConstIndex - VertexToBeKeptConstIndex);
            if (vertexBeforeKeptConstIdx >= 1 && vertexBeforeKeptConstIdx <= WireToBeChanged.GetState_VerticesCount())
            {
                AddVertexToMovingList(VertexToBeChangedIndex, vertexBeforeKeptConst);
                AddVertexToMovingList(VertexToBeKeptConstIndex, WireToBeChanged.GetState_Vertex(vertexBeforeKeptConstIdx));
                AddVertexToMovingList(VertexBeforeKeptConstIndex, WireToBeChanged.GetState_Vertex(vertexBeforeKeptConstIdx));
            }
            else
            {
                // Near the wire's end, the changed vertex and a second changed vertex both move
                // onto the vertex beyond the kept one. Without a second changed vertex, the old
                // kept index becomes that vertex and the kept index advances.
                AddVertexToMovingList(VertexToBeChangedIndex, vertexBeforeKeptConst);
                if (VertexToBeChanged1Index == 0)
                {
                    VertexToBeChanged1Index  = VertexToBeKeptConstIndex;
                    VertexToBeKeptConstIndex = VertexBeforeKeptConstIndex;
                }

                AddVertexToMovingList(VertexToBeChanged1Index, vertexBeforeKeptConst);
            }

            // With nothing to move, the owner is not notified and the recorded positions and flags
            // below are left as they were.
            if (moveVertexList.Count == 0)
            {
                return;
            }

            // The owner sees the moves before the wire's vertices are set.
            owner.OnVerticesMoving(new MoveVerticesWrapper(WireToBeChanged, moveVertexList));

            foreach ((int index, rt_basic.TLocation location) in moveVertexList)
            {
                WireToBeChanged.SetState_Vertex(index, location);
            }

            tempLocation   = VertexToBeKeptConst();
            isAuxiliary    = GeometryUtils.LocationsEqual(VertexToBeChanged(), VertexToBeKeptConst());
            // The pre-reset kept position is saved for Start90 and End90 before the originals are
            // overwritten; from here on RestoreVertices returns to the post-reset positions, not
            // the construction-time ones.
            vertexToBeKeptConstBeforeReset = vertexToBeKeptConstOrig;
            vertexToBeKeptConstOrig        = VertexToBeKeptConstIndex > 0 ? WireToBeChanged.GetState_Vertex(VertexToBeKeptConstIndex) : RtBasicExt.EmptyLocation;
            vertexToBeChangedOrig          = WireToBeChanged.GetState_Vertex(VertexToBeChangedIndex);
            groupX.KeptConstHotSpotDirectionOrig = 0;
            groupY.KeptConstHotSpotDirectionOrig = 0;
            WasReset     = true;
        }

        /// <summary>
        /// Writes the recorded positions back to the kept vertex, when there is one, and to the
        /// changed vertex.
        /// </summary>
        public void RestoreVertices()
        {
            if (VertexToBeKeptConstIndex > 0)
            {
                WireToBeChanged.SetState_Vertex(VertexToBeKeptConstIndex, vertexToBeKeptConstOrig);
            }

            WireToBeChanged.SetState_Vertex(VertexToBeChangedIndex, vertexToBeChangedOrig);
        }

        /// <summary>
        /// Returns the kept vertex when there is no vertex beyond it.
        /// </summary>
        public rt_basic.TLocation VertexBeforeKeptConst()
        {
            if (VertexBeforeKeptConstIndex <= 0)
            {
                return VertexToBeKeptConst();
            }

            return WireToBeChanged.GetState_Vertex(VertexBeforeKeptConstIndex);
        }

        /// <summary>
        /// Falls back to the second changed vertex and then to the changed vertex when indices are
        /// 0, so callers always get a position on the wire.
        /// </summary>
        public rt_basic.TLocation VertexToBeKeptConst()
        {
            if (VertexToBeKeptConstIndex <= 0)
            {
                return VertexToBeChanged1();
            }

            return WireToBeChanged.GetState_Vertex(VertexToBeKeptConstIndex);
        }

        public rt_basic.TLocation VertexToBeChanged1()
        {
            if (VertexToBeChanged1Index <= 0)
            {
                return VertexToBeChanged();
            }

            return WireToBeChanged.GetState_Vertex(VertexToBeChanged1Index);
        }

        public rt_basic.TLocation VertexToBeChanged()
        {
            return WireToBeChanged.GetState_Vertex(VertexToBeChangedIndex);
        }

        public rt_basic.TLocation VertexAtHotSpot()
        {
            return WireToBeChanged.GetState_Vertex(VertexAtHotSpotIndex);
        }

        /// <summary>
        /// Any hot-spot index other than 1, including an interior one, yields the first vertex;
        /// index 1 yields the last.
        /// </summary>
        public rt_basic.TLocation VertexOnOtherEndThanHotSpot()
        {
            if (VertexAtHotSpotIndex != 1)
            {
                return WireToBeChanged.GetState_Vertex(1);
            }

            return WireToBeChanged.GetState_Vertex(WireToBeChanged.GetState_VerticesCount());
        }

        /// <summary>
        /// Uses only the first and last vertices, so interior bends do not affect the result.
        /// </summary>
        public rt_basic.TLocation WireMidPoint()
        {
            return GeometryUtils.CalculateCenterLocation(WireToBeChanged.GetState_Vertex(1), WireToBeChanged.GetState_Vertex(WireToBeChanged.GetState_VerticesCount()), 0);
        }

        public rt_basic.TLocation HotSpot()
        {
            return hotSpotArray.GetState_HotSpot(hotSpotIndex);
        }

        public bool IsWireStaggerCapable()
        {
            return WireToBeChanged.GetState_VerticesCount() >= 4 && !IsTJunction;
        }

        /// <summary>
        /// Returns int.MaxValue instead of a coordinate when there is no hot-spot vertex.
        /// </summary>
        public int GetVertexAtHotSpotX()
        {
            if (VertexAtHotSpotIndex <= 0)
            {
                return int.MaxValue;
            }

            return VertexAtHotSpot().X;
        }

        public int GetVertexAtHotSpotY()
        {
            if (VertexAtHotSpotIndex <= 0)
            {
                return int.MaxValue;
            }

            return VertexAtHotSpot().Y;
        }

        /// <summary>
        /// Returns int.MaxValue instead of a coordinate when there is no kept vertex.
        /// </summary>
        public int GetVertexAtConstX()
        {
            if (VertexToBeKeptConstIndex <= 0)
            {
                return int.MaxValue;
            }

            return VertexToBeKeptConst().X;
        }

        public int GetVertexAtConstY()
        {
            if (VertexToBeKeptConstIndex <= 0)
            {
                return int.MaxValue;
            }

            return VertexToBeKeptConst().Y;
        }
    }

    /// <summary>
    /// A vertex counts as used when an entry holds the same wire instance, compared by reference,
    /// with the same VertexToBeChangedIndex.
    /// </summary>
    public class NativeStaggeredWireList : DraggedItemList<NativeStaggeredWire>
    {
        public override bool IsLocationAlreadyUsed(IWire wire, int index)
        {
            return Locations.Any(location => ReferenceEquals(location.WireToBeChanged, wire) && location.VertexToBeChangedIndex == index);
        }
    }
}
