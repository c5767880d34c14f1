/*
 * After objects move, snaps the ends of nearby wires onto connection hot spots. It collects hot
 * spots from the moving connective non-wire objects and surrounds them with a box. For each wire
 * touching the box, it tries to snap one end to a moving hot spot. When that works, it tries to
 * snap the other end to the hot spots of all snappable objects on the sheet, which are gathered
 * once. A robot manager, if registered, brackets the whole pass and gets a message before and
 * after each wire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Basic;
using Basic.Scalar;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using Melnotro.Sch.DataModel.Utils;

namespace Melnotro.Sch.Core.Interactive.Utils
{
	public class MetricWireSnapper
	{
		/// <summary>
		/// Message codes broadcast to the robot manager around each wire's snap.
		/// </summary>
		private const ushort BeginRouteMessage = 2;
		private const ushort EndRouteMessage = 3;

		/// <summary>
		/// Static, built by the first Execute and shared by every snapper: connective object kinds
		/// minus wire kinds.
		/// </summary>
		private static HashSet<TObjectId> snappableObjects;

		private readonly ISheet sheet;
		private readonly IGraphicalObject movingObject;

		private TCoordRect movingBBox;
		private HotSpot.HotSpotArray movingHotSpots;
		/// <summary>
		/// Filled at most once per snapper, on the first successful end snap.
		/// </summary>
		private HotSpot.HotSpotArray allHotSpots;

		public MetricWireSnapper(ISheet sheet, IGraphicalObject movingObject)
		{
			this.sheet = sheet;
			this.movingObject = movingObject;
		}

		public void Execute()
		{
			if (snappableObjects == null)
			{
				snappableObjects = RtSchematicExt.ConnectiveObjectsSet.ObjectsExcept(RtSchematicExt.WireObjectsSet);
			}

			CollectMovingHotSpots();
			// Stops when nothing that moves can be snapped to.
			if (movingHotSpots == null)
				return;

			var robotManager = IoCProvider.ResolveOptional<IRobotManager>();
			robotManager?.BeginUpdate();

			// EndUpdate sits in finally, so it runs even when snapping throws.
			try
			{
				foreach (var polygon in sheet.GetObjects<IPolygon>(TLookupDepth.eNextLevel, RtSchematicExt.WireObjectsSet))
				{
					// Only wires with at least two vertices whose own bounds touch the inflated
					// moving box are considered.
					if (polygon.GetState_OwnBoundingRectangle().RectTouchRect(movingBBox) && polygon.GetState_VerticesCount() > 1)
					{
						if (robotManager != null)
						{
							robotManager.SendMessage(polygon, Consts.c_BroadCast, BeginRouteMessage, Consts.c_NoEventData);
						}

						SnapPolygon(polygon);

						if (robotManager != null)
						{
							robotManager.SendMessage(polygon, Consts.c_BroadCast, EndRouteMessage, Consts.c_NoEventData);
						}
					}
				}
			}
			finally
			{
				robotManager?.EndUpdate();
			}
		}

		private static TLocation GetVertexOrDefault(IPolygon polygon, int index)
		{
			if (index < 1 || index > polygon.GetState_VerticesCount())
			{
				// An out-of-range index returns a point at int.MaxValue, which in practice matches
				// no real vertex.
				return new TLocation { X = int.MaxValue, Y = int.MaxValue };
			}
			return polygon.GetState_Vertex(index);
		}

		private bool TrySnap(IPolygon polygon, IHotSpotArray hotSpotArray, bool snapAtBegin)
		{
			if (polygon.GetState_VerticesCount() == 0)
				return false;  // can be 0 when a move prim cmd just started

			int snappedVertexIndex;
			TLocation snappedVertex;

			bool sameX;
			bool sameY;
			bool vertexvaluesequal;
			// Removes the end vertex again and again while it equals its neighbour. For example,
			// A, A, B snapped at the beginning becomes A, B, so sameX and sameY describe a real
			// end segment.
			do
			{
				snappedVertexIndex = snapAtBegin ? 1 : polygon.GetState_VerticesCount();
				snappedVertex = GetVertexOrDefault(polygon, snappedVertexIndex);

				var neighbourVertexIndex = snapAtBegin ? 2 : polygon.GetState_VerticesCount() - 1;
				TLocation neighbourVertex = GetVertexOrDefault(polygon, neighbourVertexIndex);
				sameX = snappedVertex.X == neighbourVertex.X;
				sameY = snappedVertex.Y == neighbourVertex.Y;
				vertexvaluesequal = sameX && sameY;
				if (vertexvaluesequal)
				{
					polygon.RemoveVertex(ref snappedVertexIndex);
				}
			}
			while (vertexvaluesequal);

			int hotspotCount = hotSpotArray.GetState_Count();
			for (int i = 1; i <= hotspotCount; ++i)
			{
				TLocation hotspot = hotSpotArray.GetState_HotSpot(i);
				// An end already on a hot spot counts as snapped and is left unchanged.
				if (hotspot.X == snappedVertex.X && hotspot.Y == snappedVertex.Y)
					return true;

				// Within tolerance 20000 by LocationsEqual, the end is pulled to the hot spot.
				if (GeometryUtils.LocationsEqual(hotspot, snappedVertex, 20000))
				{
					int addIndex = snappedVertexIndex;

					// A vertical end segment stays vertical: the end takes the hot spot's Y, and a
					// new vertex at the hot spot adds a horizontal jog. Example: end (0,100),
					// neighbour (0,0), hot spot (5000,110) gives …, (0,110), (5000,110).
					if (sameX)
					{
						snappedVertex.Y = hotspot.Y;
						if (snappedVertex.X != hotspot.X)
						{
							AddSegment(polygon, hotspot, ref addIndex);
						}
					}
					else if (sameY)
					{
						snappedVertex.X = hotspot.X;
						if (snappedVertex.Y != hotspot.Y)
						{
							AddSegment(polygon, hotspot, ref addIndex);
						}
					}
					else
					{
						// A diagonal end segment has its end moved straight onto the hot spot.
						snappedVertex = hotspot;
					}

					polygon.SetState_Vertex(addIndex, snappedVertex);
					return true;
				}
			}

			return false;
		}

		private void AddSegment(IPolygon polygon, TLocation v, ref int addIndex)
		{
			// At the beginning, the hot spot is inserted as vertex 1 and the caller's index moves
			// to 2. At the end, it is appended past the current last vertex.
			if (addIndex == 1)
			{
				polygon.InsertVertex(1);
				polygon.SetState_Vertex(1, v);
				++addIndex;
			}
			else
			{
				int nextIndex = polygon.GetState_VerticesCount() + 1;
				polygon.SetState_VerticesCount(nextIndex);
				polygon.SetState_Vertex(nextIndex, v);
			}
		}

		private void SnapPolygon(IPolygon polygon)
		{
			// The beginning is tried first and the end second. Whichever end snaps to a moving hot
			// spot first lets the opposite end try the hot spots of every snappable object.
			if (TrySnap(polygon, movingHotSpots, true))
			{
				CollectAllHotSpots();
				TrySnap(polygon, allHotSpots, false);
			}
			else if (TrySnap(polygon, movingHotSpots, false))
			{
				CollectAllHotSpots();
				TrySnap(polygon, allHotSpots, true);
			}
		}

		private void ProcessMoving(IGraphicalObject g)
		{
			// Objects of non-snappable kinds add no hot spots. The array is created only when
			// needed, so a null array means nothing snappable is moving.
			if (snappableObjects.Contains(g.GetState_ObjectId()))
			{
				if (movingHotSpots == null)
				{
					movingHotSpots = new HotSpot.HotSpotArray();
				}
				movingHotSpots.AddObjectHotSpots(g);
			}
		}

		private void CollectMovingHotSpots()
		{
			if (movingObject == null)
			{
				// With no single moving object given, all selected objects count as moving.
				var targetEnum = sheet.GetState_SelectedObjects();
				foreach (var g in targetEnum.Count().GetObjects(targetEnum.At))
				{
					ProcessMoving(g);
				}
			}
			else
			{
				ProcessMoving(movingObject);
			}

			if (movingHotSpots == null)
				return;

			int hotSpotCount = movingHotSpots.GetState_Count();
			if (hotSpotCount == 0)
				return;

			// The box starts from DefaultMaxMinRect and is widened by each hot spot. Bottom takes
			// the minimum Y and Top the maximum.
			movingBBox = RtSchematicExt.DefaultMaxMinRect;
			for (int i = 1; i <= hotSpotCount; ++i)
			{
				TLocation pt = movingHotSpots.GetState_HotSpot(i);
				movingBBox.Left = Math.Min(pt.X, movingBBox.Left);
				movingBBox.Right = Math.Max(pt.X, movingBBox.Right);
				movingBBox.Bottom = Math.Min(pt.Y, movingBBox.Bottom);
				movingBBox.Top = Math.Max(pt.Y, movingBBox.Top);
			}

			// Grown by the same 20000 used as the snap tolerance, so a wire whose end lies just
			// outside the hot spots' extent is still checked.
			movingBBox = movingBBox.InflateRect(20000, 20000);
		}

		private void CollectAllHotSpots()
		{
			// Built once and reused for every later wire.
			if (allHotSpots != null)
				return;

			allHotSpots = new HotSpot.HotSpotArray();
			foreach (var item in sheet.GetObjects<IGraphicalObject>(TLookupDepth.eNextLevel, snappableObjects))
			{
				allHotSpots.AddObjectHotSpots(item);
			}
		}
	}
}
