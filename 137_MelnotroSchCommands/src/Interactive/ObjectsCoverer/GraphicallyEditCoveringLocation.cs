/*
 * Drags one end of an existing covering along its harness tree while the other end stays fixed.
 * The constructor finds the tree that contains the covering's first item, and Init rebuilds the
 * path through the covered objects and locates the fixed point's node and segment. Each move finds
 * the closest tree point and rebuilds the path from the fixed node to it. UpdateCovering then
 * recomputes distances, swaps the edited end when the cursor crosses the fixed end, trims the path
 * and rewrites the covering items. Segment order is compared through indices counted across the
 * whole path.
 */
#nullable enable

using System.Linq;
using Melnotro.Sch.DataModel.CoveringPathCalculator;
using Melnotro.Sch.DataModel.Extensions;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive.ObjectsCoverer
{
	public class GraphicallyEditCoveringLocation : GraphicallyEditCovering
	{
		/// <summary>
		/// This can flip between Start and End during the drag.
		/// </summary>
		private CoveringLocation editedLocation;
		private Node[]? currentPath;
		private Node? fixedSegment;
		private TLocation fixedLocation;
		private int fixedSegmentIndex = -1;
		private int fixedSegmentTotalIndex = -1;
		private Node? changedSegment;
		private TLocation changedLocation;
		private int changedSegmentIndex = -1;
		private int changedSegmentTotalIndex = -1;

		protected CoveringTree? Tree;

		public GraphicallyEditCoveringLocation(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject, CoveringLocation editedLocation)
			: base(schView, handleToObject)
		{
			this.editedLocation = editedLocation;
			var firstCoveredObject = Covering?.GetState_Item(0).GetState_GraphicalObject() as IGraphicalObject;
			Tree = Trees.FirstOrDefault(t => t.ContainObject(firstCoveredObject));
		}

		public override void Init()
		{
			if (Tree is null || Covering is null || Covering.GetState_ItemsCount() == 0)
				return;

			var objects = Covering.GetCoveringObjects();
			currentPath = Tree.GetPathThroughObjects(objects)?.ToArray();
			if (currentPath is null || currentPath.Length == 0)
				return;

			// The fixed point is always the end opposite the one being edited.
			fixedLocation = editedLocation == CoveringLocation.Start ? Covering.GetEndPoint() : Covering.GetStartPoint();
			// The fixed node is the first path node when editing End and the last when editing
			// Start.
			fixedSegment = editedLocation == CoveringLocation.End ? currentPath[0] : currentPath[^1];
			fixedSegment.MinDistanceToPoint(fixedLocation, out _, out var segmentIndex);
			fixedSegmentIndex = segmentIndex;
			fixedSegmentTotalIndex = GetTotalSegmentIndex(fixedSegment, fixedSegmentIndex);
			if (fixedSegment is null) return;
			// base.Init is reached only when the tree, the covering items and the path all exist.
			base.Init();
		}

		/// <summary>
		/// Adds the line counts of all nodes before the given node to its local index; for nodes
		/// with 3 and 2 lines followed by the node at index 1, the result is 3+2+1=6. It returns -1
		/// when there is no path.
		/// </summary>
		private int GetTotalSegmentIndex(Node node, int segmentIndex)
		{
			return currentPath?
					.TakeWhile(n => !Equals(n, node))
					.Sum(n => n.Lines.Length)
				+ segmentIndex ?? -1;
		}

		public override void OnMouseMove(TLocation point)
		{
			base.OnMouseMove(point);
			if (CurrentLocation.Equals(InternalLastLocation))
				return;

			InternalLastLocation = CurrentLocation;

			FindCurrentPath();
			UpdateCovering();
		}

		private void FindCurrentPath()
		{
			if(Tree is null)
				return;

			// The reference object is the covering's last item when editing End and its first when
			// editing Start.
			var treeObject = (editedLocation == CoveringLocation.End
				? Covering?.GetState_Item(Covering.GetState_ItemsCount() - 1).GetState_GraphicalObject()
				: Covering?.GetState_Item(0).GetState_GraphicalObject()) as IGraphicalObject;
			Tree.MinDistanceToPoint(CurrentLocation, treeObject, out var closestCoveringLocation, out var node);
			// The path runs from the fixed node to the closest node, and both ends are then
			// resolved to the path's endpoint nodes.
			currentPath = Tree.GetPath(fixedSegment!, node).ToArray();
			changedSegment = GetRealNodeFromPath(currentPath, node);
			changedSegment!.MinDistanceToPoint(CurrentLocation, out _, out var segmentIndex);
			changedLocation = closestCoveringLocation;
			changedSegmentIndex = segmentIndex;
			changedSegmentTotalIndex = GetTotalSegmentIndex(changedSegment, changedSegmentIndex);
			fixedSegment = GetRealNodeFromPath(currentPath, fixedSegment);
			fixedSegment.MinDistanceToPoint(fixedLocation, out _, out segmentIndex);
			fixedSegmentIndex = segmentIndex;
			fixedSegmentTotalIndex = GetTotalSegmentIndex(fixedSegment, fixedSegmentIndex);
		}

		private void UpdateCovering()
		{
			if (Tree is null || fixedSegment is null || Covering is null)
				return;

			// The edited end swaps when the changed segment passes the fixed one; editing End with
			// fixed total 4 and changed total 2 becomes Start.
			if (editedLocation == CoveringLocation.End && changedSegmentTotalIndex < fixedSegmentTotalIndex)
				editedLocation = CoveringLocation.Start;
			else if (editedLocation == CoveringLocation.Start && changedSegmentTotalIndex > fixedSegmentTotalIndex)
				editedLocation = CoveringLocation.End;

			// d1 locates the fixed point measured from the side opposite the edited end, and d2
			// locates the changed point.
			var d1 = Tree.CalcDistanceToPoint(fixedLocation, currentPath, fixedSegment,
				editedLocation == CoveringLocation.End ? CoveringLocation.Start : CoveringLocation.End,
				fixedSegmentIndex);
			var d2 = Tree.CalcDistanceToPoint(changedLocation, currentPath,
				changedSegment, editedLocation, changedSegmentIndex);
			var startDistance = editedLocation == CoveringLocation.End ? d1 : d2;
			var endDistance = editedLocation == CoveringLocation.End ? d2 : d1;
			// On the same segment, distances that overlap mean the ends crossed, so roles swap and
			// both distances are mirrored. With length 1000, start 700 and end 500, 300 is less
			// than 500, giving start 500 and end 300.
			if (changedSegmentTotalIndex == fixedSegmentTotalIndex
			    && fixedSegment.LinesLength - startDistance < endDistance)
			{
				var length = fixedSegment.LinesLength;
				editedLocation = editedLocation == CoveringLocation.End
					? CoveringLocation.Start
					: CoveringLocation.End;
				var temp = length - endDistance;
				endDistance = length - startDistance;
				startDistance = temp;
			}

			// If trimming moved the endpoint on the fixed side, that node becomes the fixed node
			// and the whole calculation is repeated.
			var p = CoveringTreeCalculator.TrimPath(currentPath, changedSegment!, ref startDistance, ref endDistance);
			var fixedNode = p[editedLocation == CoveringLocation.End ? 0 : ^1];
			if (!fixedSegment.Equals(fixedNode))
			{
				fixedSegment = fixedNode;
				FindCurrentPath();
				UpdateCovering();
				return;
			}

			// Items are rewritten in path order; only bundles and connection points are added.
			Covering.BeginUpdate();
			try
			{
				Covering.RemoveAllItems();
				Covering.SetState_StartPointDistance(startDistance);
				Covering.SetState_EndPointDistance(endDistance);
				foreach (var node in p.Select(n => n.GraphicalObject))
				{
					if (node is Rt_Schematic.ISch_HarnessBundle bundle)
						Covering.AddBundleItem(bundle);
					else if (node is Rt_Schematic.ISch_HarnessLayoutConnectionPoint point)
						Covering.AddConnectionPointItem(point);
				}
			}
			finally
			{
				Covering.EndUpdate();
			}
		}

		protected override TLocation GetCursorLocationFromObject()
		{
			if (Covering is null) return base.GetCursorLocationFromObject();

			// The cursor starts at the end being edited, which is the end point unless Start is
			// edited.
			return editedLocation != CoveringLocation.Start
				? Covering.GetEndPoint()
				: Covering.GetStartPoint();
		}

		protected override void ApplyToObject()
		{
			if (currentPath is null || Covering is null) return;

			//since we modify coordinates with self intersection covering elements might change their positions
			var totalLength = currentPath.Sum(i => i.LinesLength);
			var startPos = Covering.GetState_StartPointDistance();
			var endPos = Covering.GetState_EndPointDistance();
			// When the distances overlap the path, both distances are mirrored and the points
			// swapped; total 2000, start 1500 and end 800 become start 1200 and end 500.
			if (startPos + endPos > totalLength)
			{
				var tempSp = startPos;
				startPos = totalLength - endPos;
				endPos = totalLength - tempSp;
				var sp = Covering.GetStartPoint();
				var ep = Covering.GetEndPoint();
				Covering.BeginUpdate();

				try
				{
					Covering.SetState_StartPointDistance(startPos);
					Covering.SetState_EndPointDistance(endPos);
					Covering.SetStartPoint(ep);
					Covering.SetEndPoint(sp);
				}
				finally
				{
					Covering.EndUpdate();
				}
			}
		}
	}
}
