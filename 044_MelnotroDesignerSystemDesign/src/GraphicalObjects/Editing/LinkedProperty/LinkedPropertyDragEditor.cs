/*
 * Moves a linked property by dragging. During mouse moves, its offset from ObservablePoint follows
 * the cursor, and a click or button release ends the drag. OnBeginEdit records the original
 * Offset, Order and Autoposition in SavedState. OnEndEdit captures the dragged values, puts the
 * originals back, and replays the change as property commands through the document's command
 * context. While the model's DelayBehaviour, if it has one, reports active, movement is ignored.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.LinkedProperty;

using System.ComponentModel.Composition;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.PropertySets;
using Behaviours;
using Implementation;

[Export(typeof(IDrawingItemEditor))]
internal class LinkedPropertyDragEditor : DrawingItemEditor<LinkedPropertyDocumentItem>
{
    private DelayBehaviour? behaviour;

    public override bool CanEdit(DrawingDocumentEditingData data)
    {
        return base.CanEdit(data) && data.EditingMode == DrawingItemEditingMode.ObjectDrag;
    }

    public override void OnBeginEdit(DrawingDocumentEditingData data)
    {
        base.OnBeginEdit(data);

        this.behaviour = this.Model.GetBehaviour<DelayBehaviour>();
        this.behaviour?.Start();

        // Only these three properties are restored on end and compared to decide whether anything
        // changed.
        this.SavedState.Trace(item => item.Offset);
        this.SavedState.Trace(item => item.Order);
        this.SavedState.Trace(item => item.Autoposition);
        this.SavedState.Store(this.Model);
    }

    public override void OnEndEdit(bool cancel)
    {
        try
        {
            // The dragged values are copied into a clone of the traced set before the originals
            // are restored; reversing the order would lose them.
            PropertySet<LinkedPropertyDocumentItem> current = this.SavedState.Clone();
            current.Store(this.Model);

            // Originals are written back between BeginInitialize and EndInitialize(false), so the
            // commands below start from the pre-drag state.
            this.Model.BeginInitialize();
            this.SavedState.ApplyTo(this.Model);
            this.Model.EndInitialize(false);

            this.EditingData.UI.Editing.HighlightedItems = null;

            // The model now holds the originals, so equality means the drag changed none of the
            // traced properties.
            if (cancel || current.EqualsWith(this.Model))
            {
                return;
            }

            MultiCommand multiCommand = new MultiCommand();
            // Property commands move the model from its restored values to the dragged ones,
            // followed by a visual invalidation, all in one multi-command.
            multiCommand.AddCommands(this.PropertyCommandService.GetCommands(this.Model, current));
            multiCommand.AddCommand(new InvalidateVisualCommand(this, this.Model));

            this.Model.Document.CommandContext.Execute(multiCommand);
        }
        finally
        {
            base.OnEndEdit(cancel);
        }
    }

    public override bool RightMouseClickStopsEditing => true;

    public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
    {
        DrawingHitTestResult result = this.EditingData.UI.HitTest(cursorLocationInWindow);
        // A press off the page, or not over any item, cancels; any other press commits the drag.
        if (!this.IsCurrentPageSpec.IsSatisfiedBy(result) || result.DrawingItem == null)
        {
            this.OnEndEdit(true);
            return true;
        }

        this.OnEndEdit(false);
        return true;
    }

    public override bool OnLeftMouseButtonUp(Point cursorLocationInWindow)
    {
        DrawingHitTestResult result = this.EditingData.UI.HitTest(cursorLocationInWindow);
        // A release off the page cancels; elsewhere the drag is committed.
        if (!this.IsCurrentPageSpec.IsSatisfiedBy(result))
        {
            this.OnEndEdit(true);
            return true;
        }

        this.OnEndEdit(false);
        return true;
    }

    public override bool OnMouseMove(Point cursorLocationInWindow)
    {
        // While the delay behaviour reports active, moves are ignored and the item stays where it
        // is.
        if (this.behaviour?.IsActive == true)
        {
            return false;
        }

        DrawingHitTestResult result = this.EditingData.UI.HitTest(cursorLocationInWindow);
        if (!this.IsCurrentPageSpec.IsSatisfiedBy(result))
        {
            return false;
        }

        // Offset is the cursor point minus ObservablePoint: an ObservablePoint of (50, 50) and a
        // cursor at (80, 40) give an offset of (30, -10).
        this.Model.Offset = result.PointOnPage - this.Model.ObservablePoint;
        // Autoposition is one of the traced properties, so turning it off here is undone on cancel
        // and committed with the offset on success.
        this.Model.DisableAutoposition();

        return true;
    }

    public override bool HasSnapPointsAround(DrawingHitTestResult hitTestResult)
    {
        return false;
    }

    public override bool RepeatCreationAfterThisFinishes => false;
}
