/*
 * Places a schematic component handed in as the editing state. On begin it applies the user
 * defaults, takes the ISch_Component from data.State and hides its designator, comment and pins.
 * Mouse moves attach the model to the first page hovered, move it to the cursor and highlight any
 * nearby enabled point snap. One left click ends editing and cancels when the click is not on the
 * current page. Committing runs one transaction that creates the placeable component and, for each
 * schematic pin, a logical component with pins and a module entry, all executed as a single
 * multi-command.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.PlaceableComponent;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Basic;
using Rt_Schematic;

[Export(typeof(IDrawingItemEditor))]
internal class PlaceableComponentCreator : DrawingItemEditor<PlaceableComponentDocumentItem>
{
    public override bool CanEdit(DrawingDocumentEditingData data)
    {
        return base.CanEdit(data)
            && data.HasItemType(DrawingDocumentItemType.PlaceableComponent)
            && data.IsEditingMode(DrawingItemEditingMode.Creation);
    }

    public override void OnBeginEdit(DrawingDocumentEditingData data)
    {
        base.OnBeginEdit(data);

        this.PrimitiveDefaultsService.SetUserDefaultsToPrimitive(this.Model);
        // The cursor is not saved here, so the end of editing sets it to Arrow instead of
        // restoring a previous value.
        data.UI.MouseCursor = Cursors.Cross;

        // The cast throws InvalidCastException if the state is not an ISch_Component.
        this.Model.SchComponent = (ISch_Component)data.State;
        PlaceableComponentUtils.HideParametersAndPins(this.Model.SchComponent);
    }

    public override void OnEndEdit(bool cancel)
    {
        // Clears any snap highlight left over from the mouse moves.
        this.EditingData.UI.Editing.HighlightedItems = null;

        DrawingDocumentPage page = this.Model.Page;
        // If the model never reached a page, nothing is removed or created, and only the cursor
        // and base.OnEndEdit run.
        if (page != null)
        {
            page.Remove(this.Model);
            if (cancel)
            {
                this.EditingData.UI.MouseCursor = Cursors.Arrow;
                base.OnEndEdit(cancel);
                return;
            }

            CommandBuilder commandBuilder = new(page);
            // The builder's imports are filled before any command is built with it.
            this.ComponentCompositionService.SatisfyImportsOnce(commandBuilder);

            this.CommandContext.BeginTransaction();
            try
            {
                commandBuilder.CreatePlaceableComponent(this.Model);

                // GetPins yields each first-level pin of the schematic component, and each one
                // becomes its own logical component and module entry.
                foreach (var schComponent in PlaceableComponentUtils.GetPins(this.Model.SchComponent))
                {
                    // Each component gets a fresh id from the logical document and copies the
                    // designator and comment of the placed item's logical object.
                    var component = new Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components.Component(
                        this.EditingData.UI.DrawingDocument.LogicalDocument.GenObjectId())
                    {
                        Designator = this.Model.LogicalObject.Designator,
                        Comment = this.Model.LogicalObject.Comment
                    };

                    // The pin name is split on commas into pin names, so "A,B" gives two pins, "A"
                    // and "B".
                    var pins = commandBuilder.AddPinsToComponent(schComponent.GetState_Name().Split(','), component);

                    // The entry uses the schematic pin's designator, raw location coordinates and
                    // orientation together with the model's component bounds.
                    commandBuilder.CreateModuleEntry(
                        this.Model,
                        schComponent.GetState_Designator(),
                        component,
                        pins,
                        schComponent.GetState_Location().X,
                        schComponent.GetState_Location().Y,
                        schComponent.GetState_Orientation(),
                        this.Model.ComponentBounds);
                }

                // All the commands queued on the builder run as one multi-command inside the open
                // transaction.
                this.CommandContext.Execute(commandBuilder.ToMultiCommand());
                this.CommandContext.CommitTransaction();
            }
            catch 
            {
                this.CommandContext.RollbackTransaction();
                throw;
            }
        }

        this.EditingData.UI.MouseCursor = Cursors.Arrow;

        base.OnEndEdit(cancel);
    }

    public override bool HasEditingStarted => false;

    public override bool RightMouseClickStopsEditing => true;

    public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
    {
        DrawingHitTestResult hitTestResult = this.EditingData.UI.HitTest(
            cursorLocationInWindow, DrawingHitTestOptions.None, null);
        // A single click finishes placement, and a click off the current page makes it a cancel.
        this.OnEndEdit(!this.IsCurrentPageSpec.IsSatisfiedBy(hitTestResult));
        return true;
    }

    private DrawingSnapPrimitive GetSnapPoint(DrawingHitTestResult hitTestResult)
    {
        // With snapping turned off in the document options, no snap is searched for.
        if (!this.Model.Document.DocumentOptions.SnapEnabled)
        {
            return null;
        }

        DrawingDocumentOptions drawingDocumentOptions = this.Model.Document.DocumentOptions;
        IDrawingItemRenderer unused;

        double snappingDistance = drawingDocumentOptions.SnappingDistance;
        // The item filter leaves out the model itself, so it never snaps to its own points.
        Func<DrawingDocumentItem, bool> snapItemFilter = (item) => !ReferenceEquals(item, this.Model);

        Func<DrawingDocumentItem, DrawingSnapPrimitive, bool> snapPointFilter = (item, snap) =>
        {
            if (snap.SnapType != DrawingSnapType.Point)
            {
                return false;
            }

            // Only point snaps whose kind is enabled pass. Plain vertices, with designation None,
            // need SnapToVertices, line centers need SnapToLineCenters and circle centers need
            // SnapToCircleCenters.
            if (!(drawingDocumentOptions.SnapToVertices && snap.SnapDesignation == DrawingSnapDesignation.None)
                && !(drawingDocumentOptions.SnapToLineCenters && snap.SnapDesignation == DrawingSnapDesignation.LineCenter)
                && !(drawingDocumentOptions.SnapToCircleCenters && snap.SnapDesignation == DrawingSnapDesignation.CircleCenter))
            {
                return false;
            }

            return true;
        };
        
        // Returns the closest matching snap within the snapping distance of the cursor, or
        // whatever GetClosestSnap yields when none matches.
        return hitTestResult.PageRenderer.GetClosestSnap(
           hitTestResult.PointOnPage, snappingDistance, snapItemFilter, snapPointFilter, out unused);
    }

    public override bool HasSnapPointsAround(DrawingHitTestResult hitTestResult)
    {
        return this.GetSnapPoint(hitTestResult) != null;
    }

    public override bool OnMouseMove(Point cursorLocationInWindow)
    {
        DrawingHitTestResult hitTestResult = this.EditingData.UI.HitTest(
                cursorLocationInWindow, DrawingHitTestOptions.None);

        // Moves off any page, or onto a page other than the one the model is bound to, are
        // ignored.
        if (hitTestResult.Page == null 
            || hitTestResult.Page != this.Model.Page && this.Model.Page != null)
        {
            return false;
        }

        if (this.Model.Page == null)
        {
            // The first page hovered is assigned to the model's Page property, and later moves
            // only work on that page.
            this.Model.Page = hitTestResult.Page;
        }

        DrawingSnapPrimitive snap = this.GetSnapPoint(hitTestResult);

        if (snap != null)
        {
            SnapHighlightingService.HighlightSnaps(
                this.EditingData.UI.Editing, hitTestResult.Page, new[] { snap });
        }
        else
        {
            this.EditingData.UI.Editing.HighlightedItems = null;
        }

        // The location follows the cursor point as it is, and the snap is only highlighted, not
        // applied.
        this.Model.Location = hitTestResult.PointOnPage;

        return true;
    }

    public override bool RepeatCreationAfterThisFinishes => false;
}
