/*
 * Keeps a net label or directive on the wire segment it sits on while that wire's vertices are
 * dragged. The constructor measures the label, and Initialize finds the segment under it, widens
 * the segment over coincident vertices, stores the label's offset from both ends and, for a
 * horizontal or vertical segment, picks the nearer end as the anchor. OnVertexMoving and
 * OnVerticesMoving take reported vertex moves and may widen the tracked range or move the anchor
 * to the end that is not moving. Update reads the polyline's current vertices and places the label
 * from the anchor and its stored offset.
 */
using SCHInterfaces;
using rt_basic;
using Rt_Schematic;
using Basic;
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.EngineObjects.Utils;

namespace Melnotro.Sch.DataModel.ObjectDragger
{
	internal class NetLabelLocation
	{
		private readonly IGraphicalObject netLabelOrDirective;
		/// <summary>
		/// Width and height of the label's bounding rectangle. Update uses them so the whole label,
		/// not just its location point, stays inside the segment.
		/// </summary>
		private readonly TLocation size;
		/// <summary>
		/// Vertex indices count from 1. labelVertex is the start of the label's segment,
		/// firstVertex and lastVertex bound that segment with coincident vertices included, and
		/// preferredVertex is the anchor end, or 0 for a slanted segment.
		/// </summary>
		private int labelVertex;
		private int firstVertex;
		private int lastVertex;
		private int preferredVertex;
		/// <summary>
		/// Label location minus the first and last vertex. These are set only in Initialize, so
		/// Update keeps the offset the label had when this object was built.
		/// </summary>
		private TLocation firstDelta;
		private TLocation lastDelta;
		private bool isHorizontal;
		private bool isVertical;

		public IBasicPolyline PolyLine { get; }

		public NetLabelLocation(IGraphicalObject netLabelOrDirective, IBasicPolyline polyLine)
		{
			this.netLabelOrDirective = netLabelOrDirective;
			PolyLine = polyLine;
			TCoordRect schObjectBoundingRect = ((ISch_GraphicalObject)netLabelOrDirective).BoundingRectangle();
			size.X = Math.Abs(schObjectBoundingRect.Right - schObjectBoundingRect.Left);
			size.Y = Math.Abs(schObjectBoundingRect.Bottom - schObjectBoundingRect.Top);
			Initialize();
		}

		/// <summary>
		/// Tests only the X span of the segment and ignores Y. The ends may come in either order,
		/// and the endpoints count only when includingVertices is true. The vertical version below
		/// does the same on Y.
		/// </summary>
		private static bool IsPointOnLineSegmentHorizontal(TLocation l, TLocation l1, TLocation l2, bool includingVertices)
		{
			int min = l1.X;
			int max = l2.X;
			if (min > max)
			{
				GeometryUtils.CoordSwap(ref min, ref max);
			}
			return (l.X > min && l.X < max) || (includingVertices && (l.X == min || l.X == max));
		}

		private static bool IsPointOnLineSegmentVertical(TLocation l, TLocation l1, TLocation l2, bool includingVertices)
		{
			int min = l1.Y;
			int max = l2.Y;
			if (min > max)
			{
				GeometryUtils.CoordSwap(ref min, ref max);
			}
			return (l.Y > min && l.Y < max) || (includingVertices && (l.Y == min || l.Y == max));
		}

		private void Initialize()
		{
			preferredVertex = 0;
			if (PolyLine == null)
			{
				return;
			}
			TLocation labelLocation = netLabelOrDirective.GetState_Location();
			// The result is used as the index of the start vertex of the segment holding the
			// label.
			labelVertex = PolyLine.IsPointOnPolyline(labelLocation, true);
			firstVertex = labelVertex;
			TLocation prevVertex = PolyLine.GetState_Vertex(firstVertex);
			// Steps back over vertices sitting on the same point as the segment start, stopping at
			// vertex 1, so a stack of duplicates acts as one end. The loop below does the same
			// forward from the segment end.
			while (firstVertex > 1 && GeometryUtils.LocationsEqual(PolyLine.GetState_Vertex(firstVertex - 1), prevVertex))
			{
				firstVertex--;
			}
			lastVertex = labelVertex + 1;
			prevVertex = PolyLine.GetState_Vertex(lastVertex);
			while (lastVertex < PolyLine.GetState_VerticesCount() && GeometryUtils.LocationsEqual(PolyLine.GetState_Vertex(lastVertex + 1), prevVertex))
			{
				lastVertex++;
			}
			prevVertex = PolyLine.GetState_Vertex(firstVertex);
			firstDelta.X = labelLocation.X - prevVertex.X;
			firstDelta.Y = labelLocation.Y - prevVertex.Y;
			prevVertex = PolyLine.GetState_Vertex(lastVertex);
			lastDelta.X = labelLocation.X - prevVertex.X;
			lastDelta.Y = labelLocation.Y - prevVertex.Y;
			// Equal Y offsets mean both ends share a Y, so the segment is horizontal and the end
			// with the smaller X offset becomes the anchor. Example: with ends at X 0 and 1000 and
			// the label at X 200, firstDelta.X is 200 and lastDelta.X is -800, so the first vertex
			// is chosen. A tie also picks the first vertex, and a zero-length segment counts as
			// horizontal.
			if (firstDelta.Y == lastDelta.Y)
			{
				isHorizontal = true;
				preferredVertex = (Math.Abs(firstDelta.X) > Math.Abs(lastDelta.X)) ? lastVertex : firstVertex;
			}
			else if (firstDelta.X == lastDelta.X)
			{
				isVertical = true;
				preferredVertex = (Math.Abs(firstDelta.Y) > Math.Abs(lastDelta.Y)) ? lastVertex : firstVertex;
			}
		}

		public void Update()
		{
			if (PolyLine == null)
			{
				return;
			}
			TLocation netLabelLocation = PolyLine.GetState_Vertex(labelVertex);
			TLocation nearestVertex;
			TLocation otherVertex;
			TLocation preferredDelta;
			// Chooses the anchor, the opposite end and the anchor's offset. With no anchor the
			// label goes to labelVertex and nothing else is computed.
			if (preferredVertex == firstVertex)
			{
				nearestVertex = PolyLine.GetState_Vertex(firstVertex);
				preferredDelta = firstDelta;
				otherVertex = PolyLine.GetState_Vertex(lastVertex);
			}
			else if (preferredVertex == lastVertex)
			{
				nearestVertex = PolyLine.GetState_Vertex(lastVertex);
				preferredDelta = lastDelta;
				otherVertex = PolyLine.GetState_Vertex(firstVertex);
			}
			else
			{
				netLabelOrDirective.SetState_Location(netLabelLocation);
				return;
			}
			if (isHorizontal)
			{
				// When the other end lies to the right, the offset is kept but clamped so the
				// label's width ends by the other end and never starts left of the anchor.
				// Example: anchor at 0, other end at 400, offset 200 and width 300 give min(200,
				// max(0, 100)) = 100. The branches below mirror this for an end on the left.
				if (otherVertex.X >= nearestVertex.X)
				{
					netLabelLocation.X = ((preferredDelta.X >= 0) ? Math.Min(nearestVertex.X + preferredDelta.X, Math.Max(nearestVertex.X, otherVertex.X - size.X)) : Math.Min(nearestVertex.X + size.X, otherVertex.X));
				}
				else if (preferredDelta.X < 0)
				{
					netLabelLocation.X = Math.Max(nearestVertex.X + preferredDelta.X, otherVertex.X);
				}
				else
				{
					netLabelLocation.X = Math.Max(nearestVertex.X - (preferredDelta.X + size.X), otherVertex.X);
				}
				// Takes Y from the first segment whose X span holds the new X, scanning from the
				// anchor's side of the range, so the label lands on that segment's line.
				if (preferredVertex == firstVertex)
				{
					for (int i = firstVertex; i < lastVertex; i++)
					{
						if (IsPointOnLineSegmentHorizontal(netLabelLocation, PolyLine.GetState_Vertex(i), PolyLine.GetState_Vertex(i + 1), true))
						{
							netLabelLocation.Y = PolyLine.GetState_Vertex(i).Y;
							break;
						}
					}
				}
				else
				{
					for (int k = lastVertex - 1; k >= firstVertex; k--)
					{
						if (IsPointOnLineSegmentHorizontal(netLabelLocation, PolyLine.GetState_Vertex(k), PolyLine.GetState_Vertex(k + 1), true))
						{
							netLabelLocation.Y = PolyLine.GetState_Vertex(k + 1).Y;
							break;
						}
					}
				}
			}
			else if (isVertical)
			{
				if (otherVertex.Y >= nearestVertex.Y)
				{
					netLabelLocation.Y = ((preferredDelta.Y >= 0) ? Math.Min(nearestVertex.Y + preferredDelta.Y, Math.Max(nearestVertex.Y, otherVertex.Y - size.Y)) : Math.Min(nearestVertex.Y + size.Y, otherVertex.Y));
				}
				else if (preferredDelta.Y < 0)
				{
					netLabelLocation.Y = Math.Max(nearestVertex.Y + preferredDelta.Y, otherVertex.Y);
				}
				else
				{
					netLabelLocation.Y = Math.Max(nearestVertex.Y - (preferredDelta.Y + size.Y), otherVertex.Y);
				}
				if (preferredVertex == firstVertex)
				{
					for (int j = firstVertex; j < lastVertex; j++)
					{
						if (IsPointOnLineSegmentVertical(netLabelLocation, PolyLine.GetState_Vertex(j), PolyLine.GetState_Vertex(j + 1), true))
						{
							netLabelLocation.X = PolyLine.GetState_Vertex(j).X;
							break;
						}
					}
				}
				else
				{
					for (int l = lastVertex - 1; l >= firstVertex; l--)
					{
						if (IsPointOnLineSegmentVertical(netLabelLocation, PolyLine.GetState_Vertex(l), PolyLine.GetState_Vertex(l + 1), true))
						{
							netLabelLocation.X = PolyLine.GetState_Vertex(l + 1).X;
							break;
						}
					}
				}
			}
			// The computed point is kept only if it lies on the polyline. Otherwise the label
			// falls back to the anchor vertex, or to labelVertex.
			if (PolyLine.IsPointOnPolyline(netLabelLocation, true) != 0)
			{
				netLabelOrDirective.SetState_Location(netLabelLocation);
				return;
			}
			if (preferredVertex > 0)
			{
				netLabelOrDirective.SetState_Location(PolyLine.GetState_Vertex(preferredVertex));
				return;
			}
			netLabelOrDirective.SetState_Location(PolyLine.GetState_Vertex(labelVertex));
		}

		/// <summary>
		/// Moves of any vertex other than labelVertex, firstVertex and lastVertex are ignored. The
		/// new delta is measured from the label's current location, and the stored offsets are left
		/// unchanged.
		/// </summary>
		public void OnVertexMoving(int vertexIndex, TLocation newLocation)
		{
			// True only when both values are nonzero and have opposite signs, meaning the vertex
			// has crossed the label on that axis.
			bool IsDeltaSignChanged(int coord1, int coord2)
			{
				return coord1 != 0 && coord2 != 0 && Math.Sign(coord1) != Math.Sign(coord2);
			}

			TLocation newDelta = default(TLocation);
			if (vertexIndex != labelVertex && vertexIndex != firstVertex && vertexIndex != lastVertex)
			{
				return;
			}
			if (isHorizontal)
			{
				newDelta.X = netLabelOrDirective.GetState_Location().X - newLocation.X;
				// If the first end crossed the label and an earlier vertex with a different X
				// exists, the range widens back to that vertex and the anchor moves to the last
				// end. If it did not cross, the anchor still moves to the last end, which is not
				// being dragged.
				if (vertexIndex == firstVertex)
				{
					if (IsDeltaSignChanged(firstDelta.X, newDelta.X))
					{
						if (FindFirstVertexWithNewX(firstVertex, -1, out var newFirstVertex))
						{
							if (labelVertex == firstVertex)
							{
								labelVertex = newFirstVertex;
							}
							if (preferredVertex == firstVertex)
							{
								preferredVertex = lastVertex;
							}
							firstVertex = newFirstVertex;
						}
					}
					else if (preferredVertex == firstVertex)
					{
						preferredVertex = lastVertex;
					}
				}
				// Mirrors the first-end rules, widening forward and moving the anchor to the first
				// end. firstVertex may already have changed above.
				if (vertexIndex == lastVertex)
				{
					if (IsDeltaSignChanged(lastDelta.X, newDelta.X))
					{
						if (FindFirstVertexWithNewX(lastVertex, 1, out var newLastVertex))
						{
							if (labelVertex == lastVertex)
							{
								labelVertex = newLastVertex;
							}
							if (preferredVertex == lastVertex)
							{
								preferredVertex = firstVertex;
							}
							lastVertex = newLastVertex;
						}
					}
					else if (preferredVertex == lastVertex)
					{
						preferredVertex = firstVertex;
					}
				}
			}
			if (isVertical)
			{
				newDelta.Y = netLabelOrDirective.GetState_Location().Y - newLocation.Y;
				if (vertexIndex == firstVertex)
				{
					if (IsDeltaSignChanged(firstDelta.Y, newDelta.Y))
					{
						if (FindFirstVertexWithNewY(firstVertex, -1, out var newFirstVertex))
						{
							if (labelVertex == firstVertex)
							{
								labelVertex = newFirstVertex;
							}
							if (preferredVertex == firstVertex)
							{
								preferredVertex = lastVertex;
							}
							firstVertex = newFirstVertex;
						}
					}
					else if (preferredVertex == firstVertex)
					{
						preferredVertex = lastVertex;
					}
				}
				if (vertexIndex == lastVertex)
				{
					if (IsDeltaSignChanged(lastDelta.Y, newDelta.Y))
					{
						if (FindFirstVertexWithNewY(lastVertex, 1, out var newLastVertex))
						{
							if (labelVertex == lastVertex)
							{
								labelVertex = newLastVertex;
							}
							if (preferredVertex == lastVertex)
							{
								preferredVertex = firstVertex;
							}
							lastVertex = newLastVertex;
						}
					}
					else if (preferredVertex == lastVertex)
					{
						preferredVertex = firstVertex;
					}
				}
			}
		}

		/// <summary>
		/// Moves are applied in list order, because each call can change the indices that later
		/// entries are compared with.
		/// </summary>
		public void OnVerticesMoving(List<(int vertexIndex, TLocation newLocation)> aMoveVertexList)
		{
			foreach (var (vertexIndex, newLocation) in aMoveVertexList)
			{
				OnVertexMoving(vertexIndex, newLocation);
			}
		}

		/// <summary>
		/// Walks from startVertex by step while neighbouring vertices share an X. Example: with X
		/// values 0, 0, 500 at vertices 1 to 3, starting at 3 with step -1 returns true and vertex
		/// 2, while starting at 2 returns false and vertex 0.
		/// </summary>
		private bool FindFirstVertexWithNewX(int startVertex, int step, out int vertex)
		{
			int i = startVertex;
			vertex = i + step;
			for (int verticesCount = PolyLine.GetState_VerticesCount(); 1 <= vertex && vertex <= verticesCount; vertex = i + step)
			{
				if (PolyLine.GetState_Vertex(i).X != PolyLine.GetState_Vertex(vertex).X)
				{
					return true;
				}
				i = vertex;
			}
			return false;
		}

		private bool FindFirstVertexWithNewY(int startVertex, int step, out int vertex)
		{
			int i = startVertex;
			vertex = i + step;
			for (int verticesCount = PolyLine.GetState_VerticesCount(); 1 <= vertex && vertex <= verticesCount; vertex = i + step)
			{
				if (PolyLine.GetState_Vertex(i).Y != PolyLine.GetState_Vertex(vertex).Y)
				{
					return true;
				}
				i = vertex;
			}
			return false;
		}
	}
}
