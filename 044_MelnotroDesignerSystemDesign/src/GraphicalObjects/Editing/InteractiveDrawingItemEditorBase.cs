/*
 * Provides the shared base for interactive drawing editors: imported services for collision, grid
 * snapping, alignment, highlighting, defaults and property access, plus default answers to
 * keyboard and mouse events. Derived editors must implement left button down and mouse move
 * themselves. Most other handlers return false, but right button up returns true. OnBeginEdit
 * picks the page for the edit, and derived editors call BeginEditing and EndEditing to drive
 * HasEditingStarted. The snapping helpers take a snap primitive's top-left corner first, then the
 * grid when the document options enable snapping, and otherwise return the point unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing;

/// <summary>
/// Drawing behavior for a tool
/// </summary>
public abstract class InteractiveDrawingItemEditorBase : DrawingItemEditorBase, IDrawingItemInteractiveEditor
{
    /// <summary>
    /// Imported properties stay null until composition fills them, so the helpers below that use
    /// them need a composed instance.
    /// </summary>
    [Import]
    protected ICollisionService CollisionService { get; set; }
    [Import]
    protected IGridSnappingSevice GridSnappingSevice { get; set; }
    [Import]
    protected IPrimitiveAlignmentService PrimitiveAlignmentService { get; set; }
    [Import]
    protected ISnapHighlightingService SnapHighlightingService { get; set; }
    [Import]
    protected IPrimitiveDefaultsService PrimitiveDefaultsService { get; set; }
    [Import]
    protected IPropertyAccessorProvider PropertyAccessorProvider { get; set; }

    /// <summary>
    /// The page the edit happens on: set when editing begins, from the first edited item's page
    /// (or the document's current page when no item has one yet); an editor may set its own.
    /// </summary>
    protected DrawingDocumentPage EditingPage { get; set; }

    public override void OnBeginEdit(DrawingDocumentEditingData data)
    {
        base.OnBeginEdit(data);
        // Takes the page of the first editing item that has one, so items [no page, page P] give
        // P. The null-conditional chain turns a null data, item list, UI or document into null
        // instead of an exception.
        EditingPage = data?.EditingItems?.Select(i => i.Item?.Page).FirstOrDefault(p => p != null)
                      ?? data?.UI?.DrawingDocument?.CurrentPage;
    }

    public virtual bool DocumentDeactivationStopsEditing
    {
        get { return true; }
    }

    public virtual bool EscapePressStopsEditing
    {
        get { return true; }
    }

    /// <summary>
    /// Reads the private flag that only BeginEditing and EndEditing change.
    /// </summary>
    public virtual bool HasEditingStarted
    {
        get { return hasEditingStarted; }
    }

    public virtual bool NeedGridCursor
    {
        get { return true; }
    }

    public virtual bool NeedsMouseCapture
    {
        get { return true; }
    }

    public virtual bool RepeatCreationAfterThisFinishes
    {
        get { return false; }
    }

    public virtual bool RightMouseClickStopsEditing
    {
        get { return false; }
    }

    protected void BeginEditing()
    {
        hasEditingStarted = true;
    }

    protected void EndEditing()
    {
        hasEditingStarted = false;
    }

    public virtual bool HasCollisions(bool ignoreChildren = false)
    {
        // Asks the collision service about each editing item and stops at the first collision. An
        // empty item list gives false.
        return EditingData.EditingItems.Any(data => HasCollisions(data.Item, ignoreChildren));
    }

    public virtual bool HasSnapPointsAround(DrawingHitTestResult hitTestResult)
    {
        return false;
    }

    /// <summary>
    /// Called when the document of this editor is deactivated
    /// </summary>
    public virtual void OnDocumentDeactivated()
    {
    }

    public virtual bool OnKeyDown(Key key, Point cursorLocationInWindow)
    {
        return false;
    }

    public virtual bool OnKeyUp(Key key, Point cursorLocationInWindow)
    {
        return false;
    }

    public abstract bool OnLeftMouseButtonDown(Point cursorLocationInWindow);

    public virtual bool OnLeftMouseButtonUp(Point cursorLocationInWindow)
    {
        return false;
    }

    public abstract bool OnMouseMove(Point cursorLocationInWindow);

    public virtual bool OnMouseWheel(int delta, Point cursorLocationInWindow)
    {
        return false;
    }

    public virtual bool OnRightMouseButtonDown(Point cursorLocationInWindow)
    {
        return false;
    }

    /// <summary>
    /// Unlike the other default handlers, this one returns true.
    /// </summary>
    public virtual bool OnRightMouseButtonUp(Point cursorLocationInWindow)
    {
        return true;
    }

    /// <summary>
    /// A snap primitive wins over the grid. With a snap, the result is the top-left of its bounds
    /// and the point is ignored. Without one, the grid setting in the document options decides
    /// between the grid point and the raw point.
    /// </summary>
    protected Point GetCreationPointSnapped(Point point, DrawingSnapPrimitive snap, PageProperties sheetProperties, Vector mouseDelta)
    {
        if (snap == null)
        {
            var docOptions = EditingData.DocumentOptions;
            bool snapToGrid = GridSnappingSevice.SnappingToGridEnabled(docOptions);
            if (!snapToGrid)
            {
                return point;
            }

            return GridSnappingSevice.GetPointOnGrid(point, docOptions.GridSize, sheetProperties);
        }

        return snap.Bounds.TopLeft;
    }

    /// <summary>
    /// Resolves the point with the same precedence as GetCreationPointSnapped: snap corner, then
    /// grid, then the unchanged point.
    /// </summary>
    protected Point GetEditingPoint(Point point, DrawingSnapPrimitive snap, PageProperties sheetProperties)
    {
        if (snap == null)
        {
            var docOptions = EditingData.DocumentOptions;
            bool snapToGrid = GridSnappingSevice.SnappingToGridEnabled(docOptions);
            if (!snapToGrid)
            {
                return point;
            }

            return GridSnappingSevice.GetPointOnGrid(point, docOptions.GridSize, sheetProperties);
        }

        return snap.Bounds.TopLeft;
    }

    /// <summary>
    /// The page the edit runs on.
    /// </summary>
    protected void InitPage(DrawingDocumentPage page)
    {
        EditingPage = page;
    }

    /// <summary>
    /// The control point moved by the offset.
    /// </summary>
    protected static ControlPointData OffsetControlPoint(ControlPointData controlPoint, Vector offset)
    {
        controlPoint.Location += offset;
        return controlPoint;
    }

    protected Point GetPointOnGrid(Point point, PageProperties sheetProperties)
    {
        // Snaps to the grid size from the document options without checking whether grid snapping
        // is enabled, unlike the snap helpers.
        return GridSnappingSevice.GetPointOnGrid(point, EditingData.DocumentOptions.GridSize, sheetProperties);
    }

    protected bool HasCollisions(IEnumerable<InteractiveDrawingItemEditorBase> editors)
    {
        // Null editors are skipped. Each remaining editor is asked with children included, and the
        // first collision ends the loop.
        foreach (InteractiveDrawingItemEditorBase editor in editors.Where(e => e != null))
        {
            if (editor.HasCollisions())
            {
                return true;
            }
        }

        return false;
    }

    protected bool HasCollisions(DrawingDocumentItem item, bool ignoreChildren = false)
    {
        return CollisionService.HasCollisions(item, ignoreChildren);
    }

    /// <summary>
    /// Hide all collisions
    /// </summary>
    protected void HideIntersections()
    {
        // Clears intersection markers on every item renderer. Null renderers and renderers with no
        // intersections are left alone.
        foreach (var editingData in EditingData.EditingItems)
        {
            if (editingData.Renderer?.Intersections != null)
            {
                editingData.Renderer.Intersections = null;
            }
        }
    }

    /// <summary>
    /// The page is only read when there is no snap and grid snapping is on. In that case its
    /// SheetProperties feed the grid calculation.
    /// </summary>
    protected Point SnapPoint(Point point, DrawingSnapPrimitive snap, DrawingDocumentPage page, Func<DrawingDocumentItem, bool> checkPrimitiveFunction)
    {
        if (snap == null)
        {
            var docOptions = EditingData.DocumentOptions;
            bool snapToGrid = GridSnappingSevice.SnappingToGridEnabled(docOptions);
            if (!snapToGrid)
            {
                return point;
            }

            return GridSnappingSevice.GetPointOnGrid(point, docOptions.GridSize, page.SheetProperties);
        }

        return snap.Bounds.TopLeft;
    }

    /// <summary>
    /// Backing flag for HasEditingStarted; it is false until BeginEditing runs.
    /// </summary>
    private bool hasEditingStarted;
}
