/*
 * Places a linked property label (designator) next to a connection point. It uses BranchPoint when
 * it is set, and otherwise the container if that is a connection point. GetLinkedPropertyBounds
 * finds the line segment beside that point. While the connection is being edited or created, it is
 * the first or last path segment. Otherwise it is the point's single visual line.
 * GetRelativePosition then anchors the label below a horizontal segment, or beside a
 * non-horizontal one, with a 20-mil gap.
 */
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;

public class ConnectionBranchDesignatorPositionBehaviour :
        RelativePositionBehavior<LinkedPropertyDocumentItem, LinkedItemRelativePosition>,
        ILinkedPropertyBoundsProvider
{
    public ConnectionPointDocumentItem BranchPoint { get; set; }

    /// <summary>
    /// An explicitly assigned BranchPoint takes priority over the container. If neither is a
    /// connection point, callers get null and return empty results.
    /// </summary>
    private ConnectionPointDocumentItem GetPoint() => BranchPoint ?? Container as ConnectionPointDocumentItem;

    /// <summary>
    /// Returns the segment the label should sit against. A zero-size rectangle at the point's
    /// ConnectToPosition means no segment applies, which is the case for a junction, for no
    /// branches, or for an edited connection where neither end is being edited. An empty Rect at
    /// the origin means there is no point, or the count of visual lines is not exactly one.
    /// </summary>
    public Rect GetLinkedPropertyBounds()
    {
        var point = GetPoint();
        if (point is null)
            return new Rect();

        var linkedPropertyBounds = new Rect(point.ConnectToPosition, new Size());

        if (point.IsJunction)
            return linkedPropertyBounds;

        var connectionDocumentItem = point.ConnectedBranches.FirstOrDefault();
        if (connectionDocumentItem is null)
            return linkedPropertyBounds;

        if (connectionDocumentItem.IsEditing || connectionDocumentItem.IsCreating)
        {
            // The null-conditional comparison is false when PathPoints is null. So this branch
            // needs at least two path points, which keeps index - 1 and index 1 in range below.
            if (connectionDocumentItem.PathPoints?.Length > 1)
            {
                var editablePointIsSource = point.IsEditing;
                var editablePointIsTarget =
                    GraphicConnectionHelper.OtherPoint(connectionDocumentItem, point).IsEditing;

                // When this point is being edited, the segment is the last two path points; for
                // example, with 4 points it is indices 3 and 2. When the opposite end is being
                // edited, the segment is the first two path points.
                if (editablePointIsSource)
                {
                    var index = connectionDocumentItem.PathPoints.Length - 1;
                    linkedPropertyBounds = new Rect(connectionDocumentItem.PathPoints[index].Position,
                                              connectionDocumentItem.PathPoints[index - 1].Position);
                }
                else if (editablePointIsTarget)
                {
                    linkedPropertyBounds = new Rect(connectionDocumentItem.PathPoints[0].Position,
                                              connectionDocumentItem.PathPoints[1].Position);
                }
            }
        }
        else
        {
            // Exactly one visual line must touch the point. Zero lines or several lines give an
            // empty Rect rather than the point's position.
            var visualLine = point.ConnectedLines.Where(l => l.IsVisualLine).ToArray();
            if (visualLine.Length != 1)
                return new Rect();

            linkedPropertyBounds = new Rect(visualLine[0].FirstPosition, visualLine[0].SecondPosition);
        }

        // The rectangle is normalized with CorrectSides before being returned.
        linkedPropertyBounds = linkedPropertyBounds.CorrectSides();

        return linkedPropertyBounds;
    }

    public override LinkedItemRelativePosition GetRelativePosition(LinkedPropertyDocumentItem linkedProperty)
    {
        var point = GetPoint();
        if (point is null)
            return new LinkedItemRelativePosition();

        // The label gap is 20 mils, converted to points.
        double textOffset = MeasurementUnitsHelper.MilsToPoints(20);
        var position = new LinkedItemRelativePosition { ParentAnchor = AnchorType.MiddleCenter };

        var linkedPropertyBounds = GetLinkedPropertyBounds();
        // The tolerance of 5 is passed to IsHorizontal when deciding whether the segment counts as
        // horizontal.
        double epsilon = 5;

        // For every handled direction, a horizontal segment puts the label's bottom center on the
        // parent's middle center with no offset. For a non-horizontal segment, Right, Up and Down
        // anchor the label's middle-left one gap to the positive side. Left anchors its
        // middle-right one gap to the negative side. Any other Direction keeps the default Anchor
        // and Offset.
        if (point.Direction == Vectors.Right)
        {
            if (linkedPropertyBounds.IsHorizontal(epsilon))
            {
                position.Anchor = AnchorType.BottomCenter;
                position.Offset = new(0, 0);
            }
            else
            {
                position.Anchor = AnchorType.MiddleLeft;
                position.Offset = new(textOffset, 0);
            }
        }

        if (point.Direction == Vectors.Left)
        {
            if (linkedPropertyBounds.IsHorizontal(epsilon))
            {
                position.Anchor = AnchorType.BottomCenter;
                position.Offset = new(0, 0);
            }
            else
            {
                position.Anchor = AnchorType.MiddleRight;
                position.Offset = new(-textOffset, 0);
            }
        }

        if (point.Direction == Vectors.Up)
        {
            if (linkedPropertyBounds.IsHorizontal(epsilon))
            {
                position.Anchor = AnchorType.BottomCenter;
                position.Offset = new(0, 0);
            }
            else
            {
                position.Anchor = AnchorType.MiddleLeft;
                position.Offset = new(textOffset, 0);
            }
        }

        if (point.Direction == Vectors.Down)
        {
            if (linkedPropertyBounds.IsHorizontal(epsilon))
            {
                position.Anchor = AnchorType.BottomCenter;
                position.Offset = new(0, 0);
            }
            else
            {
                position.Anchor = AnchorType.MiddleLeft;
                position.Offset = new(textOffset, 0);
            }
        }

        return position;
    }

    /// <summary>
    /// This behaviour keeps no per-item slot or order, so resetting leaves the item as it is.
    /// </summary>
    public override void ResetPosition(LinkedPropertyDocumentItem linkedPropertyDocumentItem)
    {
    }

    public override void SetRelativePosition(LinkedPropertyDocumentItem item, LinkedItemRelativePosition position)
    {
        item.SetPosition(position);
    }
}
