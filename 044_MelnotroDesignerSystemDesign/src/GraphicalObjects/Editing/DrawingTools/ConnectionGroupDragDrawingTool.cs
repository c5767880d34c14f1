/*
 * Moves a whole connection group so that it follows the module entries its points are pinned to.
 * SetGroup must be called first: it splits the group's points into entry points and all other
 * points, and collects the segments to check. Each MovePoint snaps every entry point to its entry
 * and shifts the other points by the same offset. Collisions are then checked for the group and
 * for each segment.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Infrastructure.Services;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools;

public class ConnectionGroupDragDrawingTool : DrawingTool<ConnectionGroupDrawingDocumentItem>
{
    [Import]
    private ICollisionService collisionService = null!;

    public ConnectionGroupDragDrawingTool(DrawingDocumentPage page, DrawingToolContext context)
        : base(page, context)
    {
    }

    public ConnectionPointDocumentItem[] EntriesPoints { get; private set; } = null!;
    public ConnectionPointDocumentItem[] OtherPoints { get; private set; } = null!;
    public ConnectionDocumentItem[] EditSegments { get; set; }

    public void SetGroup(ConnectionGroupDrawingDocumentItem group)
    {
        Item = group;
        var entries = GraphicConnectionHelper.GetModuleEntries(group).ToArray();
        // Entry points are the group points pinned to one of the group's module entries;
        // OtherPoints holds segment points plus the remaining group points, with duplicates
        // dropped by Union.
        EntriesPoints = group.ConnectionPoints.Where(p => entries.Any(h => h == p.PinItem)).ToArray();
        OtherPoints = GraphicConnectionHelper.GetSegmentPoints(group).Union(Item!.ConnectionPoints.Where(p => !EntriesPoints.Contains(p))).ToArray();
        EditSegments = GraphicConnectionHelper.GetSegments(Item).ToArray();
    }

    public bool ApplyPoint()
    {
        return IsValid();
    }

    public bool CanBeHitTest(DrawingDocumentItem item)
    {
        // The group offers no hit targets while it is dragged.
        return false;
    }

    public void MovePoint()
    {
        if (!IsStarted)
        {
            return;
        }

        // The offset comes from the last entry point processed; for example, an entry point at
        // (10, 10) snapped to (20, 10) gives (10, 0), which is added to every other point. With no
        // entries it stays empty and nothing else moves.
        var translationVector = Vectors.Empty;
        foreach (var entryPoint in EntriesPoints)
        {
            var entryItem = (ModuleEntryDocumentItem) entryPoint.PinItem!;
            var point = SnapToGrid(entryItem.GetObservablePoint(entryPoint.ConnectToPosition)!.Value);
            translationVector = point - entryPoint.Position;
            entryPoint.Position = point;
        }

        foreach (var point in OtherPoints)
        {
            point.Position += translationVector;
        }

        UpdateLinkedProperty();
        collisionService.InvalidateCollisions();
    }

    private void UpdateLinkedProperty()
    {
        this.InvalidateChildren<LinkedPropertyDocumentItem>(Item!);

        foreach (var c in EntriesPoints)
        {
            this.InvalidateChildren<LinkedPropertyDocumentItem>(c);
        }

        Item!.InvalidateVisual();
    }

    protected override void ReleaseToolInternal()
    {
        collisionService.InvalidateCollisions();

        UpdateLinkedProperty();
    }

    protected override bool StartToolInternal()
    {
        // Saves every point that MovePoint may change before any move.
        foreach (var entryConnectPoint in EntriesPoints)
        {
            DrawingToolsBuilder.SaveItem(entryConnectPoint);
        }

        foreach (var point in OtherPoints)
        {
            DrawingToolsBuilder.SaveItem(point);
        }
        return true;
    }

    public override bool IsValid()
    {
        return  !HasCollisions();
    }

    public void Validate()
    {
        foreach (var segment in EditSegments)
        {
            // Each segment's error flag reflects only its own collisions.
            segment.IsError = collisionService.HasCollisions(segment, true);
        }
    }

    public bool HasCollisions()
    {
        return collisionService.HasCollisions(Item!) || EditSegments.Any(segment => collisionService.HasCollisions(segment, true));
    }
}
