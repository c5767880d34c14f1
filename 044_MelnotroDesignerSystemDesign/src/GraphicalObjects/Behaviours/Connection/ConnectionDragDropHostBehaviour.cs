/*
 * Makes a connection line a drop host that accepts only a connection point that is being created
 * and can start a branch. GetObservablePoint projects a look-from point onto the line if the line
 * is horizontal or vertical and the point falls strictly inside the line's span. CanEnter accepts
 * a point if it has no branch yet and branches are allowed, or if it hangs off one other branch
 * whose far end is open or closed.
 */
using System;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Special;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Rect = System.Windows.Rect;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;

public sealed class ConnectionDragDropHostBehaviour :
    DragDropHostBehaviorBase<ConnectionDocumentItem>
{
    public override Point? GetObservablePoint(Point lookFrom)
    {
        // Bounds are checked with strict comparisons, so a point exactly on an end of the line
        // yields null. The projected coordinate is taken from the first point's ConnectToPosition.
        if (Container.IsLineHorizontal)
        {
            if (lookFrom.X > Container.Bounds.Left)
                if (lookFrom.X < Container.Bounds.Right)
                    return new Point(lookFrom.X, Container.FirstPoint.ConnectToPosition.Y);
        }
        else if (Container.IsLineVertical)
        {
            if (lookFrom.Y > Container.Bounds.Top)
                if (lookFrom.Y < Container.Bounds.Bottom)
                    return new Point(Container.FirstPoint.ConnectToPosition.X, lookFrom.Y);
        }

        return null;
    }

    public override Vector GetDirection(Point lookFrom)
    {
        // A connection host reports no direction, whatever the look-from point.
        return Vectors.Empty;
    }

    /// <summary>
    /// A point qualifies when it is neither of this line's endpoints. It must have exactly one
    /// connected branch, and that branch must be neither this line nor its parent. The branch's
    /// other point must be an open or closed end.
    /// </summary>
    private bool IsBranchPointFromOpenEnd(ConnectionPointDocumentItem connectionPoint)
    {
        if (connectionPoint != null)
            if (!connectionPoint.ConnectedBranches.Any())
                return false;
        ConnectionPointDocumentItem left = connectionPoint?.ConnectedBranches?.First()
            ?.OtherPoint(connectionPoint);
        return connectionPoint.Id != Container.SecondPoint?.Id &&
               connectionPoint.Id != Container.FirstPoint?.Id &&
               !connectionPoint.ConnectedBranches.Any(b => b == Container || Container.Parent == b) &&
               connectionPoint.ConnectedBranches.Count() == 1 && left != null &&
               (left.IsClosedEnd || left.IsOpenEnd);
    }

    private bool IsStartBranchPoint(ConnectionPointDocumentItem connectionPoint)
    {
        return connectionPoint.BranchItem is null &&
               GraphicConnectionHelper.IsBranchesAllowed(connectionPoint);
    }

    protected override bool CanEnter(DrawingDocumentItem item)
    {
        var connectionPoint = item as ConnectionPointDocumentItem;

        bool entryPoint = connectionPoint is not null &&
                          connectionPoint.IsCreating &&
                          (IsStartBranchPoint(connectionPoint) || IsBranchPointFromOpenEnd(connectionPoint));

        // The non-short-circuit & means the base check is evaluated even when entryPoint is false.
        return base.CanEnter(item) & entryPoint;
    }
}
