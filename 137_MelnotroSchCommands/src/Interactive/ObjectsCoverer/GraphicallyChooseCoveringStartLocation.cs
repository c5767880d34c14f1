/*
 * Interactive command that picks where a new covering starts. Each mouse move takes the gridded
 * cursor and searches every covering tree for the nearest path within MaxDistanceToSegment. It
 * keeps the tree, path node, segment index and projected point. DrawCursor previews an inverted
 * cover along that segment's slope, the goal counts as achieved only when a tree was found, and
 * ApplyToObject then adds the bundle with distances measured along it.
 */
#nullable enable

using System;
using Melnotro.Sch.DataModel.CoveringPathCalculator;
using static Melnotro.Sch.DataModel.EngineObjects.Utils.GeometryUtils;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive.ObjectsCoverer
{
	public class GraphicallyChooseCoveringStartLocation : GraphicallyEditCovering
	{
		/// <summary>
		/// Projected point on the nearest path; it falls back to the cursor position when nothing
		/// is in range.
		/// </summary>
		private TLocation coverLocation;

		private CoveringTree? currentTree;

		private Node? currentNode;
		private int currentSegmentIndex = -1;

		/// <summary>
		/// int.MaxValue means no candidate has been found yet.
		/// </summary>
		private int currentDistance = int.MaxValue;

		public GraphicallyChooseCoveringStartLocation(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
			: base(schView, handleToObject)
		{
		}

		public override void Init()
		{
			base.Init();
			if (Covering is null) return;
			// The covering is emptied and its distances zeroed, so it is rebuilt entirely from the
			// chosen point.
			Covering.RemoveAllItems();
			Covering.SetState_StartPointDistance(0);
			Covering.SetState_EndPointDistance(0);
		}

		public override void OnMouseMove(TLocation point)
		{
			base.OnMouseMove(point);
			// Unchanged gridded positions are skipped to avoid repeated searches and redraws.
			if (CurrentLocation.Equals(InternalLastLocation))
				return;

			InternalLastLocation = CurrentLocation;

			RedrawNeeded = true;

			FindBundleToStartCovering();
		}

		private void FindBundleToStartCovering()
		{
			// State is reset first, so moving out of range clears any earlier selection.
			currentDistance = int.MaxValue;
			currentTree = null;
			currentNode = null;
			coverLocation = CurrentLocation;
			foreach (var tree in Trees)
			{
				var distance = tree.MinDistanceToPoint(CurrentLocation, null, out var coveringLocation, out var closestPath);
				var p1 = closestPath.Lines[0].P1.ToLocation;
				var p2 = closestPath.Lines[^1].P2.ToLocation;
				// The path is normalised so it runs toward larger X, or toward smaller Y when X is
				// equal; a path from (100,0) to (0,0) is reversed.
				if (p2.X < p1.X || (p2.X == p1.X && p2.Y > p1.Y))
					closestPath = closestPath.Reverse();

				// The segment index is taken on the normalised path so that it matches the node
				// stored below.
				closestPath.MinDistanceToPoint(CurrentLocation, out _, out var segmentIndex);

				// Strict less-than keeps the first tree on ties, and candidates beyond the limit
				// are ignored.
				if (distance < currentDistance && distance <= MaxDistanceToSegment)
				{
					currentDistance = distance;
					coverLocation = coveringLocation;
					currentTree = tree;
					currentNode = closestPath;
					currentSegmentIndex = segmentIndex;
				}
			}
		}

		protected override void DrawCursor()
		{
			// The cover follows the slope of the line under the point; otherwise it is drawn with
			// slope 0.
			if (currentNode?.IsPointOnLine(new PointD(coverLocation), out var slopeLine, out _) == true)
			{
				SchView.DrawInvertedBundleCover(currentNode?.GraphicalObject, slopeLine.Slope, coverLocation);
			}
			else
			{
				SchView.DrawInvertedBundleCover(currentNode?.GraphicalObject, 0, coverLocation);
			}
		}

		protected override void OnGoalAchieved()
		{
			SetGoalAchieved(currentTree is not null);
		}

		protected override void ApplyToObject()
		{
			if (currentTree is not null && Covering is not null)
			{
				// Only a harness bundle node is added; for any other object only
				// base.ApplyToObject runs.
				if (currentNode?.GraphicalObject is ISch_HarnessBundle bundle)
				{
					Covering.BeginUpdate();
					try
					{
						Covering.AddBundleItem(bundle);
						// The start distance is measured along the lines to the chosen point, and
						// the end distance is the rest of the path; on a path 10000 long starting
						// at 3000, the end distance is 7000.
						var startDistance = currentNode!.DistanceToPointAlongLines(new PointD(coverLocation),
							currentSegmentIndex, false);
						var pathLength = currentNode.LinesLength;
						Covering.SetState_StartPointDistance(startDistance);
						Covering.SetStartPoint(coverLocation); //we should set start point longer than DistanceToPointAlongLines calculation
						Covering.SetState_EndPointDistance(pathLength - startDistance);
					}
					finally
					{
                        Covering.EndUpdate();
					}
				}
			}
			base.ApplyToObject();
		}
	}
}
