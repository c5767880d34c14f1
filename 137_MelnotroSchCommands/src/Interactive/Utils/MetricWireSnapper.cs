/*
 * After objects move, pulls the loose ends of nearby wires onto the moved objects' hot spots.
 * Execute collects hot spots of the moving object, or of the selection, and builds a bounding box
 * around them inflated by 20000. It then snaps each top-level wire-type polygon that touches this
 * box and has at least two vertices, wrapped in before/after modify messages. For each polygon,
 * SnapPolygon tries one end against the moving hot spots. If that end attaches, the other end is
 * tried against the hot spots of every snappable object on the sheet. Those are gathered once per
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;
using RT_SchDataModel;
using RT_SchInteractive;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive.Utils
{
    public class MetricWireSnapper
    {
        /// <summary>
        /// Static, so every instance shares it. Execute fills it on first use with connective
        /// object kinds that are not wires.
        /// </summary>
        private static HashSet<TObjectId> snappableObjects;

        public MetricWireSnapper(ISheet sheet, IGraphicalObject movingObject)
        {
            this.sheet = sheet;
            this.movingObject = movingObject;
        }

        public void Execute()
        {
            if (snappableObjects == null)
            {
                snappableObjects = new HashSet<TObjectId>(RtSchematicExt.ConnectiveObjectsSet.Except(RtSchematicExt.WireObjectsSet));
            }

            CollectMovingHotSpots();
            // Nothing to do when no moving object is of a snappable kind.
            if (movingHotSpots == null)
            {
                return;
            }

            // The robot manager is optional, so every call on it is null-conditional. EndUpdate is
            // in finally, so it pairs with BeginUpdate even if snapping throws.
            var robotManager = IoCProvider.ResolveOptional<IRobotManager>();
            robotManager?.BeginUpdate();
            try
            {
                foreach (var polygon in sheet.GetObjects<IPolygon>(TLookupDepth.eLookupAtTopLevel, RtSchematicExt.WireObjectsSet))
                {
                    // Cheap bounding-box test first, so wires far from the move are skipped.
                    if (polygon.GetState_OwnBoundingRectangle().RectTouchRect(movingBBox) && polygon.GetState_VerticesCount() > 1)
                    {
                        robotManager?.SendMessage(polygon, System.IntPtr.Zero, (ushort)ESCH_Message.eSCH_MSG_BEFORE_MODIFY, System.IntPtr.Zero);
                        SnapPolygon(polygon);
                        robotManager?.SendMessage(polygon, System.IntPtr.Zero, (ushort)ESCH_Message.eSCH_MSG_AFTER_MODIFY, System.IntPtr.Zero);
                    }
                }
            }
            finally
            {
                robotManager?.EndUpdate();
            }
        }

        /// <summary>
        /// An index outside 1..count yields int.MaxValue on both axes, letting callers compare a
        /// missing neighbour without reading out of range.
        /// </summary>
        static TLocation GetVertexOrDefault(IPolygon polygon, int index)
        {
            if (index < 1 || index > polygon.GetState_VerticesCount())
            {
                return new TLocation { X = int.MaxValue, Y = int.MaxValue };
            }

            return polygon.GetState_Vertex(index);
        }

        /// <summary>
        /// Returns true when the chosen end already sits on a hot spot or was moved onto one. It
        /// returns false for null or empty input or when no hot spot is close.
        /// </summary>
        bool TrySnap(IPolygon polygon, IHotSpotArray hotSpotArray, bool snapAtBegin)
        {
            if (polygon == null || polygon.GetState_VerticesCount() == 0 || hotSpotArray == null)
            {
                return false;
            }

            //Remove duplicate points, which are laying one on other
            bool removePointFromPolygon;
            int pointIndex;
            TLocation pointLocation;
            bool sameX;
            bool sameY;
            // Removes the end vertex while it equals its neighbour. Example: (0,0),(0,0),(50,0)
            // snapping at the start drops one (0,0), then stops with sameY true, meaning the end
            // segment is horizontal.
            do
            {
                pointIndex = snapAtBegin ? 1 : polygon.GetState_VerticesCount();
                pointLocation = GetVertexOrDefault(polygon, pointIndex);
                int previousPointIndex = snapAtBegin ? 2 : polygon.GetState_VerticesCount() - 1;
                var previousLocation = GetVertexOrDefault(polygon, previousPointIndex);
                sameX = pointLocation.X == previousLocation.X;
                sameY = pointLocation.Y == previousLocation.Y;
                removePointFromPolygon = sameX && sameY;
                if (removePointFromPolygon)
                {
                    polygon.RemoveVertex(ref pointIndex);
                }
            }
            while (removePointFromPolygon);

            var hotSpotCount = hotSpotArray.GetState_Count();
            // Hot spots are 1-based. The first exact match ends the search unchanged, and the
            // first match within tolerance is the one used.
            for (int hotSpotIndex = 1; hotSpotIndex <= hotSpotCount; hotSpotIndex++)
            {
                var hotSpotLocation = hotSpotArray.GetState_HotSpot(hotSpotIndex);
                if (hotSpotLocation.X == pointLocation.X && hotSpotLocation.Y == pointLocation.Y)
                {
                    return true;
                }

                // The tolerance of 20000 matches the margin used to inflate the moving bounding
                // box.
                if (GeometryUtils.LocationsEqual(hotSpotLocation, pointLocation, 20000))
                {
                    var insertPointIndex = pointIndex;
                    // A vertical end segment keeps its X and slides to the hot spot's Y. Example:
                    // end (100,0) above (100,500) with hot spot (110,5) becomes (100,5), and a new
                    // vertex at (110,5) adds a horizontal stub.
                    if (sameX)
                    {
                        pointLocation.Y = hotSpotLocation.Y;
                        if (pointLocation.X != hotSpotLocation.X)
                        {
                            AddSegment(polygon, hotSpotLocation, ref insertPointIndex);
                        }
                    }
                    else if (sameY)
                    {
                        pointLocation.X = hotSpotLocation.X;
                        if (pointLocation.Y != hotSpotLocation.Y)
                        {
                            AddSegment(polygon, hotSpotLocation, ref insertPointIndex);
                        }
                    }
                    else
                    {
                        // A diagonal end segment just moves its end straight onto the hot spot.
                        pointLocation = hotSpotLocation;
                    }

                    polygon.SetState_Vertex(insertPointIndex, pointLocation);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// At index 1 it inserts the new first vertex and bumps addIndex, so the caller then
        /// updates the old end, now at 2. Otherwise it appends the new vertex as the last one and
        /// leaves addIndex as it was.
        /// </summary>
        private void AddSegment(IPolygon polygon, TLocation v, ref int addIndex)
        {
            if (polygon == null)
            {
                return;
            }
            if (addIndex == 1)
            {
                polygon.InsertVertex(1);
                polygon.SetState_Vertex(1, v);
                addIndex++;
            }
            else
            {
                var verticesCount = polygon.GetState_VerticesCount() + 1;
                polygon.SetState_VerticesCount(verticesCount);
                polygon.SetState_Vertex(verticesCount, v);
            }
        }

        /// <summary>
        /// The start end is tried first; the far end is checked against all hot spots only after
        /// the near end attached to a moving object.
        /// </summary>
        private void SnapPolygon(IPolygon polygon)
        {
            if (TrySnap(polygon, movingHotSpots, true))
            {
                CollectAllHotSpots();
                TrySnap(polygon, allHotSpots, false);
                return;
            }

            if (TrySnap(polygon, movingHotSpots, false))
            {
                CollectAllHotSpots();
                TrySnap(polygon, allHotSpots, true);
            }
        }

        private void ProcessMoving(IGraphicalObject g)
        {
            if (snappableObjects == null || g == null)
            {
                return;
            }

            // Only objects of a snappable kind add hot spots, and the array is created on the
            // first one.
            if (snappableObjects.Contains(g.GetState_ObjectId()))
            {
                movingHotSpots ??= new HotSpotArray();
                movingHotSpots.AddObjectHotSpots(g);
            }
        }

        private void CollectMovingHotSpots()
        {
            // With no specific moving object, the sheet's current selection counts as moving.
            if (movingObject == null)
            {
                var selectedObjects = sheet?.GetState_SelectedObjects();

                if (selectedObjects != null)
                {
                    foreach (IGraphicalObject g in ListUtils.GetObjects(selectedObjects.Count(), selectedObjects.At))
                    {
                        ProcessMoving(g);
                    }
                }
            }
            else
            {
                ProcessMoving(movingObject);
            }

            if (movingHotSpots == null)
            {
                return;
            }

            var hotSpotCount = movingHotSpots.GetState_Count();

            if (hotSpotCount == 0)
            {
                return;
            }

            // Starts from an inverted rectangle so the first hot spot sets it. Bottom takes the
            // smallest Y and Top the largest.
            movingBBox = RtSchematicExt.DefaultMaxMinRect;
            for (var i = 1; i <= hotSpotCount; ++i)
            {
                var p = movingHotSpots.GetState_HotSpot(i);
                movingBBox.Left = System.Math.Min(p.X, movingBBox.Left);
                movingBBox.Right = System.Math.Max(p.X, movingBBox.Right);
                movingBBox.Bottom = System.Math.Min(p.Y, movingBBox.Bottom);
                movingBBox.Top = System.Math.Max(p.Y, movingBBox.Top);
            }
            movingBBox = GeometryUtils.InflateRect(movingBBox, 20000, 20000);
        }

        private void CollectAllHotSpots()
        {
            // Built once per instance and reused for every later polygon.
            if (allHotSpots != null)
            {
                return;
            }

            allHotSpots = new HotSpotArray();
            foreach (var o in sheet.GetObjects<IGraphicalObject>(TLookupDepth.eLookupAtTopLevel, snappableObjects))
            {
                allHotSpots.AddObjectHotSpots(o);
            }
        }

        private readonly ISheet sheet;
        private readonly IGraphicalObject movingObject;
        private TCoordRect movingBBox;
        private HotSpotArray movingHotSpots;
        private HotSpotArray allHotSpots;
    }
}
