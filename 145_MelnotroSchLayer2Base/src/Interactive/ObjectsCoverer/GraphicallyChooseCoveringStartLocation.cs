/*
 * Lets the user pick where a covering starts on a harness bundle. Init empties the covering and
 * zeroes its start and end distances. Each mouse move to a new location searches every covering
 * tree for the nearest node within MaxDistanceToSegment, then orients that node and records the
 * segment holding the closest point. DrawCursor marks that point along the segment's slope.
 * ApplyToObject adds the bundle and splits its line length into start and end distances at the
 * chosen point.
 */
using Melnotro.Sch.DataModel.CoveringPathCalculator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Rt_Schematic;
using rt_basic;

//Melnotro.Sch.Layer2Base.Interactive.ObjectsCoverer.GraphicallyChooseCoveringStartLocation
namespace Melnotro.Sch.Layer2Base.Interactive.ObjectsCoverer;

public class GraphicallyChooseCoveringStartLocation : GraphicallyEditCovering
{
    private TLocation coverLocation;
    private CoveringTree currentTree;
    private Node currentNode;
    /// <summary>
    /// Segment index of the chosen point within the oriented node; -1 until a node is found.
    /// </summary>
    private int currentSegmentIndex = -1;

    private int currentDistance = int.MaxValue;

    public GraphicallyChooseCoveringStartLocation(SCHInterfaces.ISCH_GraphicalViewInterface schView,
        SCHInterfaces.IGraphicalObject handleToObject) : base(schView, handleToObject)
    {
    }

    public override void Init()
    {
        base.Init();
        if (Covering == null)
            return;

        Covering.RemoveAllItems();
        Covering.SetState_StartPointDistance(0);
        Covering.SetState_EndPointDistance(0);
    }

    public override void OnMouseMove(TLocation point)
    {
        base.OnMouseMove(point);
        // Unchanged cursor locations skip the search, so the tree scan runs only on real movement.
        if (CurrentLocation.Equals(InternalLastLocation))
            return;

        InternalLastLocation = CurrentLocation;
        RedrawNeeded = true;
        
        FindBundleToStartCovering();
    }

    private void FindBundleToStartCovering()
    {
        // Resetting the state means a move with no tree within range clears the previous choice.
        currentDistance = int.MaxValue;
        currentTree = null;
        currentNode = null;
        coverLocation = CurrentLocation;
        
        
        foreach (var tree in Trees)
        {
            int distance = tree.MinDistanceToPoint(CurrentLocation, null, out var closestPoint, out var node);
                // Going the same direction: from top right to bottom left.
            var p1 = node.Lines[0].P1.ToLocation;
            var p2 = node.Lines[^1].P2.ToLocation;
            // Reverses the node when its last point lies left of its first, or directly above it.
            if (p2.X < p1.X || (p2.X == p1.X && p2.Y > p1.Y))
                node = node.Reverse();
            node.MinDistanceToPoint(CurrentLocation, out var pointOfSegment, out var segmentIndex);

            // Distance is measured on the tree, while the segment index comes from the oriented
            // node, so the index matches the line order used in ApplyToObject.
            if (distance < currentDistance && distance <= MaxDistanceToSegment)
            {
                currentDistance = distance;
                coverLocation = closestPoint;
                currentTree = tree;
                currentNode = node;
                currentSegmentIndex = segmentIndex;
            }
        }
    }

    protected override void DrawCursor()
    {
        // Aligns the marker with the slope of the line containing the point, or draws it unrotated
        // when the point is on no line.
        if (currentNode?.IsPointOnLine(new PointD(coverLocation), out var line, out _) == true)
            SchView.DrawInvertedBundleCover(currentNode?.GraphicalObject, line.Slope, coverLocation);
        else
            SchView.DrawInvertedBundleCover(currentNode?.GraphicalObject, 0, coverLocation);
    }


    protected override void OnGoalAchieved()
    {
        // The goal is reached only after a bundle was found under the cursor.
        SetGoalAchieved(currentTree != null);
    }

    protected override void ApplyToObject()
    {
        if (currentTree != null && Covering != null)
        {
            if (currentNode.GraphicalObject is ISch_HarnessBundle bundle)
            {
                // EndUpdate in finally closes the update even if adding the bundle throws.
                Covering.BeginUpdate();
                try
                {
                    Covering.AddBundleItem(bundle);
                    var distanceToPointAlongLines = currentNode.DistanceToPointAlongLines(new PointD(coverLocation), currentSegmentIndex);
                    var linesLength = currentNode.LinesLength;
                    
                    Covering.SetState_StartPointDistance(distanceToPointAlongLines);
                    Covering.SetStartPoint(coverLocation);
                    // The end distance is the remainder of the line length, e.g. length 1000 with
                    // the point 300 along gives start 300 and end 700.
                    Covering.SetState_EndPointDistance(linesLength - distanceToPointAlongLines);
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
