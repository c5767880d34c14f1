/*
 * Applies interactive and programmatic selection changes to the objects of a schematic document.
 * The user picks the area with a click, rectangle, line, lasso or union pick, and each area type
 * has a private worker that walks the sheet objects and sets or clears their selection flags.
 * Every worker wraps its changes in BeginUpdate/EndUpdate on the document's selected-objects state
 * and sets an analytics selection scope. When the document's selected-objects state carries an
 * enabled drag strategy, each visited object is also reported to it as inside or intersecting, so
 * that strategy follows every selection change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WindowsAPI = DXP.WindowsAPI;

using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.ObjectDraggerExtended;

using RT_AnalyticsSch;
using RT_ClientServerInterface;
using RT_PolyShapeUtils_Interfaces;
using RT_SchDataModel;
using RT_Workspace;
using DXP;

using Rt_Schematic;
using SCHInterfaces;

#nullable enable
namespace Melnotro.Sch.DataModel.ObjectSelector;

#pragma warning disable CS1591 // Missing XML/Doc Comment
#pragma warning disable CS8618 // Nullable field is uninitialized at constructor exit
#pragma warning disable CS0169 // field is never used
#pragma warning disable CS0649 // field is never assigned
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
#pragma warning disable CS8600 // Converting null literal or possible null reference to non-nullable type.
#pragma warning disable CS8602 // Dereference of a possibly null reference
#pragma warning disable CS8604 // Possible null reference argument.
#pragma warning disable CS8629 // Nullable value type may be null
#pragma warning disable CS8632 // Nullable annotation used outside a nullable context

/// <summary>
/// Holds the document, its graphical view, helpers and the drag strategy for its whole life; the
/// constructor resets the drag strategy, so build one selector per selection operation.
/// </summary>
public class ObjectSelector : IObjectSelector
{
    /// <summary> Should we end Analytics tracking (selection scope) after an operation? </summary>
    private readonly bool endAnalyticsTracking;
    private readonly SCHInterfaces.ISchDocument schDocument;
    /// <summary>
    /// Null when the supplied view is not a graphical schematic view; each interactive public
    /// method then returns at once without doing anything.
    /// </summary>
    private readonly SCHInterfaces.ISCH_GraphicalViewInterface? schView;
    private readonly RT_AnalyticsSch.IAnalyticsSch analyticsSch;
    private readonly SCHInterfaces.ISchematicUtils schematicUtils;
    private readonly RT_ClientServerInterface.IServerModule schServer;
    private readonly RT_SchDataModel.ISchDataModelHelper schDataModelHelper;
    /// <summary>
    /// Null when the document's selected-objects state is not a SelectedObjects; each loop calls it
    /// only after checking IsEnabled.
    /// </summary>
    private readonly DragStrategyController? dragStrategy;

    public ObjectSelector(ISchDocument schDocument,
        IServerDocumentView? view,
        IAnalyticsSch analyticsSch,
        ISchematicUtils schematicUtils,
        IServerModule schServer,
        ISchDataModelHelper schDataModelHelper,
        bool endAnalyticsTracking = true)
    {
        this.schDocument = schDocument;
        schView = view as ISCH_GraphicalViewInterface;
        this.endAnalyticsTracking = endAnalyticsTracking;
        this.analyticsSch = analyticsSch;
        this.schematicUtils = schematicUtils;
        this.schServer = schServer;
        this.schDataModelHelper = schDataModelHelper;
        // The drag strategy comes from the document's own selection state, so this selector and
        // the document share one instance. It is cleared and put into selector mode before any
        // selection call runs.
        dragStrategy = (schDocument.GetState_SelectedObjects() as SelectedObjects)?.DragStrategy;
        dragStrategy?.DeSelectAll();
        dragStrategy?.SetObjectSelectorState(true);
    }

    /// <summary>
    /// Clears the selection flag of every spatial sheet object in the given document. It does this
    /// inside analytics deselect brackets and a BeginUpdate/EndUpdate pair, then repaints the
    /// document's first graphical view unless redraw is false.
    /// </summary>
    private void Document_DeSelectAll(ISchDocument document, bool redraw = true)
    {
        analyticsSch.SelectionTracker().DeselectBegin();
        document.GetState_SelectedObjects().BeginUpdate();
        try
        {
            (schDocument.GetState_SelectedObjects() as SelectedObjects)?.DragStrategy?.DeSelectAll();
            analyticsSch.SelectionTracker().SetSelectionScope(TSelectionScope.eSelection_All);
            if (document.GetState_ObjectId() == TObjectId.eSchLib && Preferences.Preferences.Instance.Get_LibraryScope() == rt_basic.TLibraryScope.lsCurrentComponnet)
                foreach (var graphicalObject in SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(document, TLookupDepth.eLookupSheet, Utils.RtSchematicExt.SpatialObjectsSet))
                    graphicalObject.SetState_Selection(false);
            else
                foreach (var conObj in SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(document, TLookupDepth.eLookupSheet, Utils.RtSchematicExt.SpatialObjectsSet))
                    conObj.SetState_Selection(false);
        }
        finally
        {
            // Runs in finally, so the update batch and the analytics deselect bracket are closed
            // even when iteration throws.
            document.GetState_SelectedObjects().EndUpdate();
            analyticsSch.SelectionTracker().DeselectEnd();
        }
        if (redraw)
            document.ServerDocument().GetFirstGraphicalView().UpdateNow();
    }

    /// <summary>
    /// Sets the selection flag, but when the protect-locked preference is on it forces false for an
    /// object that is graphically locked or whose owner entry container is locked. For example, a
    /// locked object asked to become selected is set to false instead.
    /// </summary>
    private void CheckSetSelection(IGraphicalObject graphicalObject, bool isSelected)
    {
        bool selected = isSelected;
        if (Preferences.Preferences.Instance.Get_ProtectGraphicallyLockedObjects())
        {
            if (graphicalObject.GetState_GraphicallyLocked() || (graphicalObject is IBasicEntry basic
                && basic.GetState_OwnerEntryContainer() is not null
                && basic.GetState_OwnerEntryContainer().GetState_GraphicallyLocked()))
            {
                selected = false;
            }
        }
        graphicalObject.SetState_Selection(selected);
    }

    /// <summary>
    /// The result of comparing an object's outline with the lasso polygon. Only rpInside leads to
    /// selection; rpIntersect is also reported to the drag strategy.
    /// </summary>
    private enum RelativePosition
    {
        rpIntersect = 0,
        rpInside = 1,
        rpOutside = 2,
    };

    /// <summary>
    /// Builds a point list for the object (its own vertices if it is a polygon, otherwise the four
    /// corners of its swept bounding rectangle). Any edge crossing gives rpIntersect. With no
    /// crossing, the object is wholly on one side, so testing its first point is enough to tell
    /// inside from outside.
    /// </summary>
    private RelativePosition GraphicalObjectToPolygonRelativePosition(IGraphicalObject graphicalObject, IPolygon polygon)
    {
        var polygonByIntf = GetPolygon2DByPolygonIntf(polygon);
        // An empty vertex list would make polygon2D[0] fail below if no intersection is found, so
        // polygon objects are expected to have at least one vertex.
        List<TPoint2D> polygon2D = (graphicalObject is IPolygon aPolygon2) ? GetPolygon2DByPolygonIntf(aPolygon2) : GetPolygon2DByObjectBounding();
        RelativePosition result;
        if (GeometryUtils.Intersect(polygon2D, polygonByIntf))
            result = RelativePosition.rpIntersect;
        else if (GeometryUtils.PointInPolygon(polygon2D[0], polygonByIntf))
            result = RelativePosition.rpInside;
        else
            result = RelativePosition.rpOutside;
        return result;

        static List<TPoint2D> GetPolygon2DByPolygonIntf(IPolygon aPolygon1)
        {
            Basic.TPoint point;
            var points = new List<TPoint2D>();
            // Polygon vertices are 1-based, so loop index i reads vertex i + 1. A three-vertex
            // polygon reads vertices 1, 2 and 3.
            for (int i = 0; i < aPolygon1.GetState_VerticesCount(); ++i)
            {
                var locVert = aPolygon1.GetState_Vertex(i + 1);
                point = new Basic.TPoint { X = locVert.X, Y = locVert.Y };
                points.Add(new TPoint2D { X = point.X, Y = point.Y });
            }
            return points;
        }

        List<TPoint2D> GetPolygon2DByObjectBounding()
        {
            var corners = new List<TPoint2D>();
            TObjectSet unions = default;
            // Uses the swept bounding type, which is the same type the outside and inside
            // rectangle modes use, so lasso hits match those modes for non-polygon objects.
            var bounding = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBRType_Swept, graphicalObject, ref unions);
            var rect = bounding.Calculate();
            // The corners are added in order around the rectangle (bottom-left, top-left,
            // top-right, bottom-right). This keeps the edges non-crossing for the intersection
            // test.
            corners.Add(new TPoint2D { X = rect.Left, Y = rect.Bottom});
            corners.Add(new TPoint2D { X = rect.Left, Y = rect.Top });
            corners.Add(new TPoint2D { X = rect.Right, Y = rect.Top });
            corners.Add(new TPoint2D { X = rect.Right, Y = rect.Bottom });
            return corners;
        }
    }

    /// <summary>
    /// Flips one object's selection flag inside an analytics select bracket. A null hit, which
    /// happens when the user picks empty space or cancels an ambiguous pick, is ignored.
    /// </summary>
    private void ToggleSelection(IGraphicalObject graphicalObject)
    {
        if (graphicalObject is null)
            return;
        analyticsSch.SelectionTracker().SelectBegin();
        try
        {
            analyticsSch.SelectionTracker().SetSelectionScope(TSelectionScope.eSelection_DocumentElement);
            graphicalObject.SetState_Selection(!graphicalObject.GetState_Selection());
        }
        finally
        {
            analyticsSch.SelectionTracker().SelectEnd();
        }
    }

    /// <summary>
    /// Selects (or deselects) objects whose swept bounding rectangle lies outside the given
    /// rectangle, and clears the others when clearExistingSelection is set. Locked objects are
    /// filtered out of the iteration when the protect preference is on. The drag strategy is told
    /// whether each object is enclosed in or touches the rectangle, not whether it is outside.
    /// </summary>
    private void SetState_SelectionOutside(bool newState, bool clearExistingSelection, Basic.TCoordRect rectangle)
    {
        analyticsSch.SelectionTracker().SetSelectionScope(TSelectionScope.eSelection_ReverseDragSelection);
        TObjectSet dummy = default;
        // One bounding-rectangle calculator is created without an object and then re-pointed at
        // each object in the loop with SetState_Object, instead of making one per object.
        var aBoundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBRType_Swept, null, ref dummy);
        var iterator = new SchIterator(schDocument, TLookupDepth.eLookupSheet);
        iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
        iterator.AddObjectIdFilter(new TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray));
        iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eAll_HasInvisibleObjects, SchDataIteratorFilterAbstract.BoolToInt(true)));
        iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eIterateAll_IsCurrentPartPrimitive, SchDataIteratorFilterAbstract.BoolToInt(false)));
        if (Preferences.Preferences.Instance.Get_ProtectGraphicallyLockedObjects())
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eObjectAttribute_Locked, SchDataIteratorFilterAbstract.BoolToInt(false)));
        iterator.AddFilter_CurrentPartPrimitives();
        schDocument.GetState_SelectedObjects().BeginUpdate();
        try
        {
            foreach (var graphicalObject in iterator.GetObjects<SCHInterfaces.IGraphicalObject>())
            {
                aBoundingRectangle.SetState_Object(graphicalObject);
                var rect = aBoundingRectangle.Calculate();
                if (GeometryUtils.RectOutsideRect(rect, rectangle))
                    graphicalObject.SetState_Selection(newState);
                else if (clearExistingSelection)
                    graphicalObject.SetState_Selection(false);
                if (dragStrategy?.IsEnabled ?? false)
                {
                    var objectInside = GeometryUtils.RectEnclosedInRect(rect, rectangle);
                    var objectIntersect = GeometryUtils.RectTouchRect(rect, rectangle);
                    dragStrategy.AddOrRemoveSelection(graphicalObject, objectInside, objectIntersect);
                }
            }
        }
        finally
        {
            schDocument.GetState_SelectedObjects().EndUpdate();
        }
    }

    /// <summary>
    /// Selects objects whose swept bounds are fully enclosed, going through CheckSetSelection so
    /// the locked-object preference applies per object. A wire, bus or polygon that is only partly
    /// inside may still be partly selected by SelectPolygonPointInRectangle, but only when
    /// selecting, not deselecting.
    /// </summary>
    private void SetState_SelectionInside(bool newState, bool clearExistingSelection, Basic.TCoordRect rectangle)
    {
        analyticsSch.SelectionTracker().SetSelectionScope(TSelectionScope.eSelection_RectangleWithin);
        TObjectSet dummy = default;
        IBoundingRectangle aBoundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBRType_Swept, null, ref dummy);
        var iterator = new SchIterator(schDocument, TLookupDepth.eLookupSheet);
        iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
        iterator.AddObjectIdFilter(new TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray));
        iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eAll_HasInvisibleObjects, SchDataIteratorFilterAbstract.BoolToInt(true)));
        iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eIterateAll_IsCurrentPartPrimitive, SchDataIteratorFilterAbstract.BoolToInt(false)));
        iterator.AddFilter_CurrentPartPrimitives();
        schDocument.GetState_SelectedObjects().BeginUpdate();
        try
        {
            foreach (SCHInterfaces.IGraphicalObject graphicalObject in iterator.GetObjects<SCHInterfaces.IGraphicalObject>())
            {
                aBoundingRectangle.SetState_Object(graphicalObject);
                if (GeometryUtils.RectEnclosedInRect(aBoundingRectangle.Calculate(), rectangle))
                    CheckSetSelection(graphicalObject, isSelected: newState);
                else
                {
                    // The vertex helper does its own partial selection via hit locations. When it
                    // reports success, the whole object is also passed through CheckSetSelection
                    // with the new state.
                    if (newState && SelectPolygonPointInRectangle(graphicalObject, rectangle, insideOnly: true, ControlKeyDown()))
                        CheckSetSelection(graphicalObject, isSelected: newState);
                    else if (clearExistingSelection)
                        graphicalObject.SetState_Selection(false);
                }
                if (dragStrategy?.IsEnabled ?? false)
                {
                    bool partially = false;
                    // The drag strategy gets the object's flag after the change, and for wires
                    // whether any part touches the rectangle, so partly covered wires can be
                    // dragged by their touching segments.
                    bool selectedAfterAdd = graphicalObject.GetState_Selection();
                    if (graphicalObject is IWire aWire)
                    {
                        partially = GeometryUtils.PolygonTouchRect(aWire, rectangle);
                    }
                    dragStrategy.AddOrRemoveSelection(graphicalObject, selectedAfterAdd, partially);
                }
            }
        }
        finally
        {
            schDocument.GetState_SelectedObjects().EndUpdate();
        }
        schView?.UpdateNow();
    }

    /// <summary>
    /// Selects objects that touch the rectangle in any way, including being fully inside it. The
    /// hit test depends on shape: exact geometry for polygons, arcs and ellipses, and only the four
    /// edges for hollow, expanded rectangles, so a rectangle drawn around the selection area
    /// without its edges crossing is not hit. Every other object uses its external bounding
    /// rectangle.
    /// </summary>
    private void SetState_SelectionTouching(bool newState, bool clearExistingSelection, Basic.TCoordRect rectangle)
    {
        bool GraphicalRectEdgesTouchRect(IRectangle aRectGraphical)
        {
            rt_basic.TLocation locRect2 = default;
            rt_basic.TLocation locRect3 = default;
            var loc1 = aRectGraphical.GetState_Location();
            var loc3 = aRectGraphical.GetState_Corner();
            // The graphical rectangle stores two opposite corners. The other two are built by
            // swapping coordinates: location (0,0) and corner (10,5) give (10,0) and (0,5), and
            // the four edges run 1→2→3→4→1.
            locRect2.X = loc3.X;
            locRect2.Y = loc1.Y;
            locRect3.X = loc1.X;
            locRect3.Y = loc3.Y;
            return GeometryUtils.RectTouchLine(rectangle, loc1, locRect2)
                || GeometryUtils.RectTouchLine(rectangle, locRect2, loc3)
                || GeometryUtils.RectTouchLine(rectangle, loc3, locRect3)
                || GeometryUtils.RectTouchLine(rectangle, locRect3, loc1);
        }

        analyticsSch.SelectionTracker().SetSelectionScope(TSelectionScope.eSelection_RectangleIntersect);
        TObjectSet dummy = default;
        var aBoundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBRType_External, null, ref dummy);
        var iterator = new SchIterator(schDocument, TLookupDepth.eLookupSheet);
        iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
        iterator.AddObjectIdFilter(new TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray));
        iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eIterateAll_IsCurrentPartPrimitive, SchDataIteratorFilterAbstract.BoolToInt(false)));
        iterator.AddFilter_CurrentPartPrimitives();
        if (Preferences.Preferences.Instance.Get_ProtectGraphicallyLockedObjects())
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eObjectAttribute_Locked, SchDataIteratorFilterAbstract.BoolToInt(false)));
        schDocument.GetState_SelectedObjects().BeginUpdate();
        try
        {
            foreach (SCHInterfaces.IGraphicalObject graphicalObject in iterator.GetObjects<SCHInterfaces.IGraphicalObject>())
            {
                bool result;
                switch (graphicalObject)
                {
                    case IPolygon polygon:
                        result = GeometryUtils.PolygonTouchRect(polygon, rectangle);
                        if (newState)
                            SelectPolygonPointInRectangle(graphicalObject, rectangle, insideOnly: false, ControlKeyDown());
                        break;
                    case IArc arc:
                        result = GeometryUtils.ArcTouchRect(arc, rectangle);
                        break;
                    case IEllipse ellipse:
                        result = GeometryUtils.EllipseTouchRect(ellipse, rectangle);
                        break;
                    // Solid rectangles and collapsed collapsible rectangles fall through to the
                    // bounding-box test, so touching their filled area counts as a hit.
                    case IRectangle rectangle1 when !rectangle1.GetState_IsSolid() && (graphicalObject is not ICollapsibleRectangle collapsible || !collapsible.GetState_Collapsed()):
                        result = GraphicalRectEdgesTouchRect(rectangle1);
                        break;
                    default:
                        aBoundingRectangle.SetState_Object(graphicalObject);
                        result = GeometryUtils.RectTouchRect(aBoundingRectangle.Calculate(), rectangle);
                        break;
                }
                // A hit is applied to the nearest accessible object going up the container chain,
                // so touching a child part selects the owner that can be selected. A miss only
                // clears the object itself, and only when clearExisting is set.
                SetObjectSelectionAsApplicable(graphicalObject, newState, result, clearExistingSelection);
                if (dragStrategy?.IsEnabled ?? false)
                {
                    bool wholeInside = false;
                    // Only wires are ever flagged as wholly inside for the drag strategy; other
                    // objects are reported with wholeInside false and just the touch result.
                    if (graphicalObject is IWire)
                    {
                        aBoundingRectangle.SetState_Object(graphicalObject);
                        if (GeometryUtils.RectEnclosedInRect(aBoundingRectangle.Calculate(), rectangle))
                        {
                            wholeInside = true;
                        }
                    }
                    dragStrategy.AddOrRemoveSelection(graphicalObject, wholeInside, result);
                }
            }
        }
        finally
        {
            schDocument.GetState_SelectedObjects().EndUpdate();
        }
        schView?.UpdateNow();
    }

    /// <summary>
    /// Same per-shape dispatch as the rectangle touching mode, but the test is against a picked
    /// line segment from location1 to location2. The edges of hollow rectangles are tested for
    /// crossing with it, and other objects use their external bounding rectangle.
    /// </summary>
    private void SetState_SelectionTouchingLine(bool newState, bool clearExistingSelection, rt_basic.TLocation location1, rt_basic.TLocation location2)
    {
        bool GraphicalRectEdgesIntersectLine(IRectangle aRectGraphical, rt_basic.TLocation aLocLineStart, rt_basic.TLocation aLocLineEnd)
        {
            var locRect1 = aRectGraphical.GetState_Location();
            var locRect2 = aRectGraphical.GetState_Corner();
            // Corners 3 and 4 are derived from the two stored corners in the same way as in the
            // rectangle-touching helper, giving a closed four-edge loop.
            rt_basic.TLocation locRect3 = default, locRect4 = default;
            locRect3.X = locRect2.X;
            locRect3.Y = locRect1.Y;
            locRect4.X = locRect1.X;
            locRect4.Y = locRect2.Y;
            return GeometryUtils.LineIntersectsLine(aLocLineStart, aLocLineEnd, locRect1, locRect3)
                || GeometryUtils.LineIntersectsLine(aLocLineStart, aLocLineEnd, locRect3, locRect2)
                || GeometryUtils.LineIntersectsLine(aLocLineStart, aLocLineEnd, locRect2, locRect4)
                || GeometryUtils.LineIntersectsLine(aLocLineStart, aLocLineEnd, locRect4, locRect1);
        }
        analyticsSch.SelectionTracker().SetSelectionScope(TSelectionScope.eSelection_LineIntersect);
        TObjectSet dummy = default;
        var aBoundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eBRType_External, null, ref dummy);
        var iterator = new SchIterator(schDocument, TLookupDepth.eLookupSheet);
        iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
        iterator.AddObjectIdFilter(new TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray));
        iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eIterateAll_IsCurrentPartPrimitive, SchDataIteratorFilterAbstract.BoolToInt(false)));
        iterator.AddFilter_CurrentPartPrimitives();
        if (Preferences.Preferences.Instance.Get_ProtectGraphicallyLockedObjects())
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eObjectAttribute_Locked, SchDataIteratorFilterAbstract.BoolToInt(false)));
        schDocument.GetState_SelectedObjects().BeginUpdate();
        try
        {
            foreach (var graphicalObject in iterator.GetObjects<SCHInterfaces.IGraphicalObject>())
            {
                bool result;
                switch (graphicalObject)
                {
                    case IPolygon polygon:
                        result = GeometryUtils.PolygonIntersectsLine(polygon, location1, location2);
                        break;
                    case IArc arc:
                        result = GeometryUtils.ArcIntersectsLine(arc, location1, location2);
                        break;
                    case IEllipse ellipse:
                        result = GeometryUtils.EllipseIntersectsLine(ellipse, location1, location2);
                        break;
                    case IRectangle rectangle3 when !rectangle3.GetState_IsSolid() && (graphicalObject is not ICollapsibleRectangle collapsible || !collapsible.GetState_Collapsed()):
                        result = GraphicalRectEdgesIntersectLine(rectangle3, location1, location2);
                        break;
                    default:
                        aBoundingRectangle.SetState_Object(graphicalObject);
                        result = GeometryUtils.RectTouchLine(aBoundingRectangle.Calculate(), location1, location2);
                        break;
                }
                SetObjectSelectionAsApplicable(graphicalObject, newState, result, clearExistingSelection);
                if (dragStrategy?.IsEnabled ?? false)
                {
                    // A line cannot enclose an object, so every object is reported to the drag
                    // strategy as not inside, with only the intersection flag varying.
                    dragStrategy.AddOrRemoveSelection(graphicalObject, false, result);
                }
            }
        }
        finally
        {
            schDocument.GetState_SelectedObjects().EndUpdate();
        }
        schView?.UpdateNow();
    }

    /// <summary>
    /// Finds the object under hitLocation, asking the user to choose when several are hit, and then
    /// sets the flag on every first-level spatial object that shares its union index. The method
    /// returns before starting an update batch when nothing is hit.
    /// </summary>
    private void SetState_UnionObjectsSelection(rt_basic.TLocation hitLocation, bool selectionState)
    {
        analyticsSch.SelectionTracker().SetSelectionScope(TSelectionScope.eSelection_Union);
        var hitTest = schematicUtils.CreateAccessibleObjectsHitTest_Basic(schDocument, hitLocation);
        var schGraphical = hitTest.GetObject_AskUserIfAmbiguous();
        if (schGraphical is null)
            return;
        schDocument.GetState_SelectedObjects().BeginUpdate();
        try
        {
            foreach (var item in SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(schDocument, TLookupDepth.eLookupFirstLevel, Utils.RtSchematicExt.SpatialObjectsSet))
            {
                // The null-conditional comparison skips null items, but the drag-strategy call
                // below still receives each item with its current flag, whether or not it matched
                // the union.
                if (item?.GetState_UnionIndex() == schGraphical.GetState_UnionIndex())
                    item.SetState_Selection(selectionState);
                if (dragStrategy?.IsEnabled ?? false)
                {
                    dragStrategy.AddOrRemoveSelection(item, item.GetState_Selection(), true);
                }
            }
        }
        finally
        {
            schDocument.GetState_SelectedObjects().EndUpdate();
        }
    }

    /// <summary>
    /// Lasso selection. The picked vertices are copied into a temporary polygon, each sheet object
    /// is classified against it, and only objects fully inside are selected. When withPrimitives is
    /// false, only object ids listed in SchPrimitiveArray qualify.
    /// </summary>
    private void SetState_SelectionByPolygon(
        bool isSelected,
        bool clearExisting,
        bool withPrimitives,
        List<rt_basic.TLocation> aPolygonVertices)
    {
        // A list of fewer than two points cannot form an area, and this also covers the empty list
        // CastLocationArray returns for an unexpected cursor object.
        if (aPolygonVertices.Count < 2)
            return;
        analyticsSch.SelectionTracker().SetSelectionScope(TSelectionScope.eSelection_Lasso);
        var polygon = (IPolygon)ObjectsFactory.Instance.CreateObjectById(TObjectId.ePolygon, 0);
        polygon.SetState_VerticesCount(aPolygonVertices.Count);
        int index = 0;
        foreach (var loc in aPolygonVertices)
            polygon.SetState_Vertex(++index, loc);
        polygon.ClearRedundantVertices();
        schDocument.GetState_SelectedObjects().BeginUpdate();
        try
        {
            var iterator = new SchIterator(schDocument, TLookupDepth.eLookupSheet);
            iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
            iterator.AddObjectIdFilter(new TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray));
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eAll_HasInvisibleObjects, SchDataIteratorFilterAbstract.BoolToInt(true)));
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eIterateAll_IsCurrentPartPrimitive, SchDataIteratorFilterAbstract.BoolToInt(false)));
            iterator.AddFilter_CurrentPartPrimitives();
            foreach (var graphicalObject in iterator.GetObjects<SCHInterfaces.IGraphicalObject>())
            {
                var relativePosition = GraphicalObjectToPolygonRelativePosition(graphicalObject, polygon);
                // Locked objects are not filtered out of the iterator here. Selection goes through
                // CheckSetSelection, which applies the protect-locked preference per object.
                if ((withPrimitives || Rt_Schematic.Consts.SchPrimitiveArray.Contains(graphicalObject.GetState_ObjectId()))
                    && relativePosition == RelativePosition.rpInside)
                    CheckSetSelection(graphicalObject, isSelected);
                else if (clearExisting)
                    graphicalObject.SetState_Selection(false);
                if (dragStrategy?.IsEnabled ?? false)
                {
                    dragStrategy.AddOrRemoveSelection(graphicalObject, relativePosition == RelativePosition.rpInside, relativePosition == RelativePosition.rpIntersect);
                }
            }
        }
        finally
        {
            schDocument.GetState_SelectedObjects().EndUpdate();
        }
        schView?.UpdateNow();
    }

    /// <summary>
    /// Repeats until the user cancels the location pick. Each pick highlights the objects connected
    /// to the hit object and replaces the whole selection. The highlighter is wrapped so it is
    /// disposed when the method exits.
    /// </summary>
    public void SelectConnection()
    {
        rt_basic.TLocation hitLocation = default;
        using var connectivityHighlighter = new Base.Utils.ComWrapper<IConnectivityHighlighter>(schDataModelHelper.CreateConnectivityHighlighter());
        while (schDataModelHelper.Document_ChooseLocationInteractively(ref hitLocation, Resources.MessageChooseObjectToSelectFrom))
        {
            var hitTest = schematicUtils.CreateAccessibleObjectsHitTest_Basic(schDocument, hitLocation);
            var item = hitTest.GetObject_AskUserIfAmbiguous();
            if (schView is not null)
            {
                THighlightMethodSet aHighlightMethodSet = new(
                    THighlightMethod.eHighlightMethod_Solid,
                    THighlightMethod.eHighlightMethod_Shadow,
                    THighlightMethod.eHighlightMethod_HollowOut
                    );
                connectivityHighlighter.Value.HighlightObjectsConnectedTo(item as Rt_Schematic.ISch_GraphicalObject, aHighlightMethodSet, THighlightMode.eHigh_ReplaceEntireSelection, true, null);
            }
        }
    }

    /// <summary>
    /// Selects every visible-filtered spatial object in one update batch inside an analytics select
    /// bracket. Which primitives count depends on the document kind: schematic documents use the
    /// current part, and libraries use the current display mode.
    /// </summary>
    public void SelectAll()
    {
        analyticsSch.SelectionTracker().SelectBegin();
        schDocument.GetState_SelectedObjects().BeginUpdate();
        try
        {
            analyticsSch.SelectionTracker().SetSelectionScope(TSelectionScope.eSelection_All);
            var iterator = new SchIterator(schDocument, TLookupDepth.eLookupSheet);
            iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eAll_HasInvisibleObjects, SchDataIteratorFilterAbstract.BoolToInt(true)));
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eIterateAll_IsCurrentPartPrimitive, SchDataIteratorFilterAbstract.BoolToInt(false)));
            iterator.AddObjectIdFilter(new TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray));
            if (Preferences.Preferences.Instance.Get_ProtectGraphicallyLockedObjects())
                iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eObjectAttribute_Locked, SchDataIteratorFilterAbstract.BoolToInt(false)));
            if (DocumentUtils.IsDocumentObjectId(schDocument.GetState_ObjectId()))
                iterator.AddFilter_CurrentPartPrimitives();
            else if (schDocument.GetState_ObjectId() == TObjectId.eSchLib)
                iterator.AddFilter_CurrentDisplayModePrimitives();
            foreach (var graphicalObject in iterator.GetObjects<SCHInterfaces.IGraphicalObject>())
            {
                graphicalObject.SetState_Selection(true);
                if (dragStrategy?.IsEnabled ?? false)
                {
                    dragStrategy.AddOrRemoveSelection(graphicalObject, true, true);
                }
            }
        }
        finally
        {
            schDocument.GetState_SelectedObjects().EndUpdate();
            analyticsSch.SelectionTracker().SelectEnd();
        }
        schView?.UpdateNow();
    }

    /// <summary>
    /// Gets the first corner from the user, then hands over to the start-location variant.
    /// Cancelling the pick ends the operation with no changes.
    /// </summary>
    public void SelectByRectangle(TRectangleSelectionMode initialMode, bool isModeChangeAllowed)
    {
        if (schView is null)
            return;
        rt_basic.TLocation loc = default;
        if (schDataModelHelper.Document_ChooseLocationInteractively(ref loc, Resources.MessageChooseCorner1))
            SelectByRectangleWithStartLocation(loc, initialMode, isModeChangeAllowed);
    }

    public void SelectByRectangleWithStartLocation(rt_basic.TLocation startLocation, TRectangleSelectionMode initialMode, bool isModeChangeAllowed)
    {
        if (schView is null)
            return;
        // The rectangle starts degenerate at the picked point; the helper lets the user drag out
        // the second corner and may also change the mode when isModeChangeAllowed is true.
        var rectangle = new Basic.TCoordRect { Location1 = startLocation, Location2 = startLocation };
        var mode = initialMode;
        if (!schDataModelHelper.Document_ChooseSelectionRectangleWithStartLocation(ref rectangle, ref mode, isModeChangeAllowed))
            return;
        analyticsSch.SelectionTracker().SelectBegin();
        try
        {
            // The existing selection is cleared only when Shift is up and the
            // click-clears-selection preference is on, so holding Shift adds to the current
            // selection.
            bool clear = !ShiftKeyDown() && Preferences.Preferences.Instance.Get_ClickClearsSelection();
            switch (mode)
            {
                case TRectangleSelectionMode.rsmInside:
                    SetState_SelectionInside(true, clear, rectangle);
                    break;
                case TRectangleSelectionMode.rsmTouching:
                    SetState_SelectionTouching(true, clear, rectangle);
                    break;
            }
        }
        finally
        {
            // The analytics bracket is left open when endAnalyticsTracking is false, so a caller
            // that passed false must end the tracking scope itself.
            if (endAnalyticsTracking)
                analyticsSch.SelectionTracker().SelectEnd();
        }
    }

    /// <summary>
    /// Ctrl held while drawing makes withPrimitives true, and Shift held keeps the existing
    /// selection instead of clearing objects outside the lasso.
    /// </summary>
    public void SelectLasso()
    {
        if (schView is null)
            return;
        object? aTheCursor = null;
        if (schDataModelHelper.Document_ChoosePolygon(TChoosePolygonMode.ePolygonChoosingMode_Free, Resources.MessageChooseLassoStartLocation, Resources.MessageDrawLassoByMouseMotion, ref aTheCursor))
        {
            SetState_SelectionByPolygon(true, !ShiftKeyDown(), ControlKeyDown(), CastLocationArray(aTheCursor));
        }
    }

    public void SelectInside() => SelectByRectangle(TRectangleSelectionMode.rsmInside, isModeChangeAllowed: false);

    /// <summary>
    /// Unlike the rectangle modes, this uses a two-click rectangle pick with no mode switching and
    /// opens no analytics select bracket.
    /// </summary>
    public void SelectOutside()
    {
        if (schView is null)
            return;
        Basic.TCoordRect rectangle = default;
        if (schDataModelHelper.Document_ChooseRectangleInteractively(ref rectangle, Resources.MessageChooseCorner1, Resources.MessageChooseCorner2, false))
            SetState_SelectionOutside(true, !ShiftKeyDown(), rectangle);
    }

    public void SelectTouching() => SelectByRectangle(TRectangleSelectionMode.rsmTouching, isModeChangeAllowed: false);

    public void SelectTouchingLine()
    {
        if (schView is null) return;
        rt_basic.TLocation location1 = default;
        rt_basic.TLocation location2 = default;
        if (schDataModelHelper.Document_ChooseLine(ref location1, ref location2, Resources.MessageChooseLineStart, Resources.MessageChooseLineEnd))
            SetState_SelectionTouchingLine(true, !ShiftKeyDown(), location1, location2);
    }

    /// <summary>
    /// Selects each spatial sheet object that is not disabled. Every visited object, disabled or
    /// not, is reported to the drag strategy as inside and intersecting. No repaint is triggered
    /// here.
    /// </summary>
    public void SelectEnabledObjects()
    {
        analyticsSch.SelectionTracker().SetSelectionScope(TSelectionScope.eSelection_Union);
        schDocument.GetState_SelectedObjects().BeginUpdate();
        try
        {
            foreach (var item in SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(schDocument, TLookupDepth.eLookupSheet, Utils.RtSchematicExt.SpatialObjectsSet))
            {
                if (!item.GetState_Disabled())
                    item.SetState_Selection(true);
                if (dragStrategy?.IsEnabled ?? false)
                {
                    dragStrategy.AddOrRemoveSelection(item, true, true);
                }
            }
        }
        finally
        {
            schDocument.GetState_SelectedObjects().EndUpdate();
        }
    }

    /// <summary>
    /// Works like SelectEnabledObjects but visits only first-level objects whose ids are spatial
    /// and not in objectSet. For example, passing a set holding wires selects every other enabled
    /// spatial kind and leaves wires alone.
    /// </summary>
    public void SelectEnabledObjectsDisjunction(TObjectSet objectSet)
    {
        analyticsSch.SelectionTracker().SetSelectionScope(TSelectionScope.eSelection_Union);
        schDocument.GetState_SelectedObjects().BeginUpdate();
        try
        {
            var objectIds = new HashSet<TObjectId>(Utils.RtSchematicExt.SpatialObjectsSet);
            objectIds.ExceptWith(objectSet.GetValues());
            foreach (var item in SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(schDocument, TLookupDepth.eLookupFirstLevel, objectIds))
            {
                if (!item.GetState_Disabled())
                    item.SetState_Selection(true);
                if (dragStrategy?.IsEnabled ?? false)
                {
                    dragStrategy.AddOrRemoveSelection(item, true, true);
                }
            }
        }
        finally
        {
            schDocument.GetState_SelectedObjects().EndUpdate();
        }
    }

    /// <summary>
    /// When contextSensitive is true, it uses the view's last click position without prompting.
    /// Otherwise it asks for a location and stops if the user cancels.
    /// </summary>
    public void SelectAllInUnion(bool contextSensitive)
    {
        if (schView is null)
            return;
        rt_basic.TLocation hitLocation = default;
        if (contextSensitive)
        {
            hitLocation.X = schView.GetState_CursorClickPositionX();
            hitLocation.Y = schView.GetState_CursorClickPositionY();
        }
        else if (!schDataModelHelper.Document_ChooseLocationInteractively(ref hitLocation, Resources.MessageChooseObjectToSelectFrom))
            return;
        SetState_UnionObjectsSelection(hitLocation, true);
    }

    /// <summary>
    /// Loops over every open server document by index from 0 to count − 1. Documents that are not
    /// schematic document interfaces are skipped, and each match is deselected and repainted.
    /// </summary>
    public void DeSelectAllDocuments()
    {
        for (int i = 0; i <= schServer.GetDocumentCount() - 1; i++)
        {
            if (schServer.GetDocuments(i) is ISCH_DocumentInterface aSchDoc)
                Document_DeSelectAll(aSchDoc.GetIData());
        }
    }

    public void DeSelectAll(bool redraw = true)
        => Document_DeSelectAll(schDocument, redraw);

    public void DeselectByRectangle(TRectangleSelectionMode initialMode, bool isModeChangeAllowed)
    {
        if (schView is null)
            return;
        rt_basic.TLocation loc = default;
        if (schDataModelHelper.Document_ChooseLocationInteractively(ref loc, Resources.MessageChooseCorner1))
            DeselectByRectangleWithStartLocation(loc, initialMode, isModeChangeAllowed);
    }

    /// <summary>
    /// The deselect counterpart of the rectangle selection: it passes false for both the new state
    /// and clearing, so objects outside the rectangle keep their current flags.
    /// </summary>
    public void DeselectByRectangleWithStartLocation(rt_basic.TLocation startLocation, TRectangleSelectionMode initialMode, bool aIsModeChangeAllowed)
    {
        if (schView is null)
            return;
        var rectangle = new Basic.TCoordRect { Location1 = startLocation, Location2 = startLocation };
        var mode = initialMode;
        if (!schDataModelHelper.Document_ChooseSelectionRectangleWithStartLocation(ref rectangle, ref mode, aIsModeChangeAllowed))
            return;
        analyticsSch.SelectionTracker().DeselectBegin();
        try
        {
            switch (mode)
            {
                case TRectangleSelectionMode.rsmInside:
                    SetState_SelectionInside(false, false, rectangle);
                    break;
                case TRectangleSelectionMode.rsmTouching:
                    SetState_SelectionTouching(false, false, rectangle);
                    break;
            }
        }
        finally
        {
            analyticsSch.SelectionTracker().DeselectEnd();
        }
    }

    public void DeSelectLasso()
    {
        if (schView is null)
            return;
        object? aTheCursor = null;
        if (schDataModelHelper.Document_ChoosePolygon(TChoosePolygonMode.ePolygonChoosingMode_Free, Resources.MessageChooseLassoStartLocation, Resources.MessageDrawLassoByMouseMotion, ref aTheCursor))
        {
            // Deselection never clears other objects. Ctrl still widens the candidates beyond the
            // ids in SchPrimitiveArray, as in SelectLasso.
            SetState_SelectionByPolygon(false, false, ControlKeyDown(), CastLocationArray(aTheCursor));
        }
    }

    public void DeSelectInside()
        => DeselectByRectangle(TRectangleSelectionMode.rsmInside, false);

    public void DeSelectOutside()
    {
        if (schView is null)
            return;
        Basic.TCoordRect rectangle = default;
        if (schDataModelHelper.Document_ChooseRectangleInteractively(ref rectangle, Resources.MessageChooseCorner1, Resources.MessageChooseCorner2, false))
            SetState_SelectionOutside(false, false, rectangle);
    }

    public void DeSelectTouching()
        => DeselectByRectangle(TRectangleSelectionMode.rsmTouching, false);

    public void DeSelectTouchingLine()
    {
        if (schView is null)
            return;
        rt_basic.TLocation location1 = default;
        rt_basic.TLocation location2 = default;
        // Uses the corner prompts rather than the line-start and line-end prompts used by
        // SelectTouchingLine. The geometry test is the same.
        if (schDataModelHelper.Document_ChooseLine(ref location1, ref location2, Resources.MessageChooseCorner1, Resources.MessageChooseCorner2))
            SetState_SelectionTouchingLine(false, false, location1, location2);
    }

    /// <summary>
    /// Clears the flag on each spatial sheet object that is not disabled. No analytics scope is
    /// set, and every visited object is reported to the drag strategy with both flags true.
    /// </summary>
    public void DeSelectEnabledObjects()
    {
        schDocument.GetState_SelectedObjects().BeginUpdate();
        try
        {
            foreach (var item in SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(schDocument, TLookupDepth.eLookupSheet, Utils.RtSchematicExt.SpatialObjectsSet))
            {
                if (!item.GetState_Disabled())
                    item.SetState_Selection(false);
                if (dragStrategy?.IsEnabled ?? false)
                {
                    dragStrategy.AddOrRemoveSelection(item, true, true);
                }
            }
        }
        finally
        {
            schDocument.GetState_SelectedObjects().EndUpdate();
        }
    }

    public void DeSelectAllInUnion(bool contextSensitive)
    {
        if (schView is null)
            return;
        rt_basic.TLocation hitLocation = default;
        if (contextSensitive)
        {
            hitLocation.X = schView.GetState_CursorClickPositionX();
            hitLocation.Y = schView.GetState_CursorClickPositionY();
        }
        else if (!schDataModelHelper.Document_ChooseLocationInteractively(ref hitLocation, Resources.MessageChooseObjectToSelectFrom))
            return;
        SetState_UnionObjectsSelection(hitLocation, false);
    }

    /// <summary>
    /// Repeats location picks until cancelled. Objects that cannot be selected are dropped from
    /// each hit test before the user is asked to settle any remaining ambiguity.
    /// </summary>
    public void ToggleItems()
    {
        if (schView is null)
            return;
        rt_basic.TLocation pt = default;
        while (schDataModelHelper.Document_ChooseLocationInteractively(ref pt, Resources.MessageChooseObjectToToggleSelection))
        {
            var hitTest = schematicUtils.CreateAccessibleObjectsHitTest_Basic(schDocument, pt);
            hitTest.RemoveNonSelectableObjects();
            var hitObject = hitTest.GetObject_AskUserIfAmbiguous();
            ToggleSelection(hitObject);
        }
    }

    /// <summary>
    /// Toggles the object under the view's last click position once. Unlike ToggleItems, the hit
    /// test is not filtered for non-selectable objects.
    /// </summary>
    public void ToggleSingleItem()
    {
        if (schView is null)
            return;
        rt_basic.TLocation hitLocation = new() { X = schView.GetState_CursorClickPositionX(), Y = schView.GetState_CursorClickPositionY() };
        var hitTest = schematicUtils.CreateAccessibleObjectsHitTest_Basic(schDocument, hitLocation);
        var hitObject = hitTest.GetObject_AskUserIfAmbiguous();
        ToggleSelection(hitObject);
    }

    /// <summary>
    /// Walks up the container chain and returns the first accessible object. The loop ends,
    /// returning null, once the next candidate has no container or is not a graphical object.
    /// </summary>
    private IGraphicalObject? ObjectAccessibleFromContainedObject(IGraphicalObject graphicalObject)
    {
        do
        {
            if (graphicalObject.GetState_IsAccessible())
                return graphicalObject;
            graphicalObject = graphicalObject.GetState_Container() as IGraphicalObject;
        }
        while (graphicalObject?.GetState_Container() is not null);
        return null;
    }

    /// <summary>
    /// changeState means the geometry test hit the object. A hit sets the accessible ancestor to
    /// the requested state; a miss clears only this object, and only when clearExisting is set.
    /// </summary>
    private void SetObjectSelectionAsApplicable(IGraphicalObject graphicalObject, bool selected, bool changeState, bool clearExisting)
    {
        if (changeState)
        {
            ObjectAccessibleFromContainedObject(graphicalObject)?.SetState_Selection(selected);
            return;
        }
        if (clearExisting)
        {
            graphicalObject.SetState_Selection(false);
        }
    }

    /// <summary>
    /// Returns whether a wire, bus, bus entry, polyline or polygon should count as hit, and may
    /// select part of it through a hit location. It does nothing for an object that is not already
    /// selected unless checkSegments (Ctrl) is set. insideOnly tests vertices strictly inside the
    /// rectangle; otherwise it tests segments touching it.
    /// </summary>
    private bool SelectPolygonPointInRectangle(SCHInterfaces.IGraphicalObject graphicalObject, Basic.TCoordRect rectangle, bool insideOnly, bool checkSegments)
    {
        if (!graphicalObject.GetState_Selection() && !checkSegments)
            return false;
        if (!graphicalObject.GetState_ObjectId().OneOf(TObjectId.eWire, TObjectId.eBus, TObjectId.eBusEntry, TObjectId.ePolyline, TObjectId.ePolygon))
            return false;
        if (graphicalObject is not IPolygon polygon)
            return false;
        // Collects 1-based vertex indexes (or segment start indexes) that pass the test. selected
        // stays true only when every vertex or segment passed.
        var vertexIndexes = new SortedList<IntPtr, int>(new CompareVertexIndex());
        bool selected = true;
        if (insideOnly)
        {
            // For example, a four-vertex wire with only vertices 2 and 3 inside gives the indexes
            // {2, 3} and selected false.
            for (int i = 1; i <= polygon.GetState_VerticesCount(); ++i)
            {
                if (GeometryUtils.LocationStrictlyInsideRect(polygon.GetState_Vertex(i), rectangle))
                    try
                    {
                        vertexIndexes.Add(new IntPtr(i), i);
                    }
                    catch (Exception)
                    {
                    }
                else
                {
                    selected = false;
                }
            }
        }
        else
        {
            // Segment i joins vertex i and vertex i + 1, so an n-vertex line has n − 1 segments
            // and the loop stops at n − 1.
            for (int i = 1; i <= polygon.GetState_VerticesCount() - 1; ++i)
            {
                if (GeometryUtils.RectTouchLine(rectangle, polygon.GetState_Vertex(i), polygon.GetState_Vertex(i + 1)))
                    try
                    {
                        vertexIndexes.Add(new IntPtr(i), i);
                    }
                    catch (Exception)
                    {
                    }
                else
                {
                    selected = false;
                }
            }
        }
        // All passing, or more than two passing, counts as a full hit, and no partial hit location
        // is set.
        if (selected)
            return true;
        if (vertexIndexes.Count > 2)
            return true;
        rt_basic.TLocation loc = default;
        if (insideOnly)
        {
            // Two neighbouring indexes mean a whole segment is covered, so its midpoint is used as
            // the hit. In the example, vertices 2 at (0,0) and 3 at (100,0) give (50,0).
            for (int i = 0; i <= vertexIndexes.Count - 2; ++i)
            {
                int index = vertexIndexes.Values[i];
                int index2 = vertexIndexes.Values[i + 1];
                if (Math.Abs(index - index2) == 1)
                {
                    loc.X = (polygon.GetState_Vertex(index).X + polygon.GetState_Vertex(index2).X) / 2;
                    loc.Y = (polygon.GetState_Vertex(index).Y + polygon.GetState_Vertex(index2).Y) / 2;
                    polygon.SetSelectionWithHitLocation(false, loc);
                    return true;
                }
            }
        }
        // Without Ctrl, a single matching vertex is selected by hitting it directly at its own
        // location.
        if (vertexIndexes.Count > 0 && !checkSegments)
        {
            var index = vertexIndexes.Values[0];
            polygon.SetSelectionWithHitLocation(false, polygon.GetState_Vertex(index));
            return true;
        }
        // In touching mode with Ctrl and exactly one touching segment, the hit goes to that
        // segment's midpoint, between vertex index and index + 1.
        if (!insideOnly && checkSegments && vertexIndexes.Count == 1)
        {
            int index = vertexIndexes.Values[0];
            int index2 = index + 1;
            loc.X = (polygon.GetState_Vertex(index).X + polygon.GetState_Vertex(index2).X) / 2;
            loc.Y = (polygon.GetState_Vertex(index).Y + polygon.GetState_Vertex(index2).Y) / 2;
            polygon.SetSelectionWithHitLocation(false, loc);
            return true;
        }
        return false;
    }

    /// <summary>
    /// GetKeyState sets the high-order bit 0x8000 while the key is physically down, so masking it
    /// gives the current pressed state.
    /// </summary>
    private bool ControlKeyDown() =>
        Convert.ToBoolean(WindowsAPI.GetKeyState(WindowsAPI.Constants.VK_CONTROL) & 0x8000);

    private bool ShiftKeyDown() =>
        Convert.ToBoolean(WindowsAPI.GetKeyState(WindowsAPI.Constants.VK_SHIFT) & 0x8000);

    /// <summary>
    /// Turns the boxed cursor result of the polygon pick into a list. Anything other than a
    /// LocationArray gives an empty list, which the lasso worker then ignores.
    /// </summary>
    private List<rt_basic.TLocation>? CastLocationArray(object? obj)
    {
        var resultList = new List<rt_basic.TLocation>();
        if (obj is not LocationArray aLocArray)
            return resultList;
        resultList.AddRange(aLocArray.Cast<rt_basic.TLocation>());
        return resultList;
    }
}
