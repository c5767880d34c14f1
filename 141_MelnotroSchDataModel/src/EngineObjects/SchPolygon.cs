/*
 * Wraps a polygon's data object and keeps a vertex array built from it, exposing line width, line
 * style, fill, transparency and vertices, and handling rotation, mirroring, hit testing,
 * comparison, hashing and saving. Vertices are numbered from 1. Segment i runs from vertex i to
 * vertex i+1, and segment number `count` closes the shape back to vertex 1. Clicks drive a small
 * selection state, made of a selected index and a segment flag, through
 * `SetSelectionWithHitLocation`. Deselection and default-setting reset that state. On save and on
 * import/export of older file versions, the vertex array and its inner store are kept in step.
 */
namespace Melnotro.Sch.DataModel.EngineObjects;

using TSize = Rt_Schematic.TSize;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Geometry;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.State;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Basic;
using Edp = Melnotro.Edp.Classes.StringParameters.ParameterUtils;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;


public class SchPolygon : SchGraphicalObject, ISch_Polygon, IPolygon
{
    /// <summary>
    /// Typed view of the base data object. The cast yields null if the base holds a different data
    /// type.
    /// </summary>
    private SchDataPolygon DataObject { get; }

    /// <summary>
    /// Built once in the constructor from the data object's vertices; all loops below index it from
    /// 1 to `GetLocationCount()`.
    /// </summary>
    protected LocationArray VertexArray { get; }

    /// <summary>
    /// In segment mode this is the start vertex of the selected segment; otherwise it is the
    /// selected vertex. 0 means nothing is selected.
    /// </summary>
    private int selectedVertexIndex;
    private bool isSegmentSelected;
    /// <summary>
    /// Only read and written through the IsEditing accessors and copied to replicas in
    /// `CopyFieldsTo`.
    /// </summary>
    private bool isEditing;

    /// <summary>
    /// Construction and `Init` are separate so that defaults run only after `DataObject` and
    /// `VertexArray` exist.
    /// </summary>
    public static SchPolygon Create(SchDataPolygon dataObject)
    {
        SchPolygon instance = new SchPolygon(dataObject);
        instance.Init();
        return instance;
    }

    /// <summary>
    /// A non-`SchDataPolygon` argument becomes null through `as` and is handed to the constructor
    /// as such.
    /// </summary>
    protected override SchBasicContainer CreateInstance(object dataObject)
    {
        return Create(dataObject as SchDataPolygon);
    }

    protected SchPolygon(SchDataPolygon dataObject) : base(dataObject)
    {
        DataObject = base.DataObject as SchDataPolygon;
        VertexArray = new LocationArray(DataObject.GetVertices());
    }

    protected override void Init()
    {
        base.Init();
        // `CreatedByDataObject` is passed through so that vertices loaded from the data object are
        // not reset by `SetState_Default`.
        this.SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
    }

    public override TObjectId GetState_ObjectId()
    {
        return TObjectId.ePolygon;
    }

    protected override bool SetFromParameters(Dictionary<string, string> parameters)
    {
        // The non-short-circuit `|` makes every `Process` call run even after an earlier one
        // returns true; the result is true if any of them returned true.
        return base.SetFromParameters(parameters)
           | Edp.Process(parameters, "LineWidth", (int v) => DataObject.SetLineWidth((TSize)v))
           | Edp.Process(parameters, "LineStyle", (int v) => DataObject.SetLineStyle((TLineStyle)v))
           | Edp.Process(parameters, "AreaColor", SetState_AreaColor)
           | Edp.Process(parameters, "IsSolid", DataObject.SetIsSolid, DataObject.GetIsSolid)
           | Edp.Process(parameters, "Transparent", DataObject.SetTransparent, DataObject.GetTransparent);
    }

    protected override void CopyFieldsTo(SchBasicContainer container)
    {
        base.CopyFieldsTo(container);

        // Copies the editing flag and the vertices only. The selected index and segment flag stay
        // at the target's own values.
        if (container is SchPolygon polygon)
        {
            polygon.SetState_IsEditing(GetState_IsEditing());
            VertexArray.CopyTo(polygon.VertexArray);
        }
    }

    /// <summary>
    /// The old data format can not store more than 50 vertices per polygon, so if this is more,
    /// create more polygons and save it that way. Also, leave the original polygon in the list, but only
    /// for the purposes to pass the diff test
    /// </summary>
    /// <param name="oldObjectsList"></param>
    /// <param name="newObjectsList"></param>
    public override void AddAllToListForSave(ISafeInterfaceList oldObjectsList, ISafeInterfaceList newObjectsList)
    {
        // Example with 120 vertices: the original goes into `oldObjectsList`, then copies are made
        // for `firstIndex` 50 and 99, and the loop stops at 148. With exactly 50 vertices the loop
        // body never runs. `newObjectsList` is not touched on this path.
        if (VertexArray.GetLocationCount() < 50)
        {
            base.AddAllToListForSave(oldObjectsList, newObjectsList);
            return;
        }

        oldObjectsList.Add_ISafeInterfaceList(this);

        for (int firstIndex = 50; firstIndex < VertexArray.GetLocationCount(); firstIndex += 49)
        {
            // Each extra copy is marked to be skipped on load and gets this polygon's owner index,
            // so it is saved under the same owner.
            SchPolygon copy = (SchPolygon)Replicate_ForgetOriginal();

            copy.SetState_OwnerIndexForSave(GetState_OwnerIndexForSave());
            copy.SetState_IgnoreOnLoad(true);

            LocationArrayUtils.CopyPolyToVertexArray(this, copy.VertexArray, firstIndex, 50);

            oldObjectsList.Add_ISafeInterfaceList(copy);
        }
    }

    public override void SetState_Selection(bool b)
    {
        base.SetState_Selection(b);
        // Turning selection off also drops any vertex or segment picked inside the polygon.
        if (b == false)
        {
            selectedVertexIndex = 0;
            isSegmentSelected = false;
        }
    }

    public override void SetState_SelectionFlag(bool b)
    {
        base.SetState_SelectionFlag(b);
        if (b == false)
        {
            selectedVertexIndex = 0;
            isSegmentSelected = false;
        }
    }

    public override bool ObjectAttributesSame(IBasicContainer g, bool skipServerParameters, bool ignoreUndoRedoAttributes = false)
    {
        // Anything that is not a polygon never counts as the same. Vertices match in either the
        // same or the reversed order.
        if (g is not IPolygon polygon)
        {
            return false;
        }

        return base.ObjectAttributesSame(g, skipServerParameters, ignoreUndoRedoAttributes)
            && VerticesMatch(polygon);
    }

    public override int ReportAttributesDifferences(IBasicContainer g, bool ignoreSpatialAttributes, ref string diffDescription)
    {
        int i = base.ReportAttributesDifferences(g, ignoreSpatialAttributes, ref diffDescription);

        if (ignoreSpatialAttributes)
        {
            return i;
        }

        if (g is not IPolygon polygon)
        {
            return i;
        }

        if (VerticesMatch(polygon))
        {
            return i;
        }

        // The entry number is the count before this increment. Example: base returns 2 with
        // "Diff0=a|Diff1=b", so `i` becomes 3 and "|Diff2=Vertices" is appended. The separator is
        // added only when the text is non-empty.
        i++;
        if (diffDescription != string.Empty)
        {
            diffDescription += "|";
        }

        diffDescription = $"{diffDescription}Diff{i - 1}=Vertices";
        return i;
    }

    public override TCoordRect GetState_OwnBoundingRectangle()
    {
        // Starts from the default extreme rectangle and widens it with each vertex. With no
        // vertices that default is returned unchanged.
        TCoordRect outRect = RtSchematicExt.DefaultMaxMinRect;
        int vertexCount = VertexArray.GetLocationCount();
        for (int i = 1; i <= vertexCount; i++)
        {
            TLocation location = VertexArray.GetLocation(i);
            outRect.Left = Math.Min(outRect.Left, location.X);
            outRect.Right = Math.Max(outRect.Right, location.X);
            outRect.Bottom = Math.Min(outRect.Bottom, location.Y);
            outRect.Top = Math.Max(outRect.Top, location.Y);
        }

        // The rectangle is grown by the line width taken from `LineWidthArrayC`, so that a drawn
        // edge still fits inside it.
        if (vertexCount > 1)
        {
            outRect = GeometryUtils.InflateRect(outRect, Rt_Schematic.Consts.LineWidthArrayC[DataObject.GetLineWidth()], Rt_Schematic.Consts.LineWidthArrayC[DataObject.GetLineWidth()]);
        }

        return outRect;
    }

    public override string GetState_IdentifierString()
    {
        var un = this.GetOwnerDocumentUnit();
        var l1 = VertexArray.GetLocation(1);
        var l2 = VertexArray.GetLocation(VertexArray.GetLocationCount());
        // The identifier is the display text of the first vertex followed by that of the last
        // vertex, in the owner document's unit.
        return l1.GetDisplayStringFromLocation(un) + l2.GetDisplayStringFromLocation(un);
    }

    public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
    {
        base.SetState_Default(unit, isNewObject, byDataObject);
        // Vertices are cleared only for objects not created from stored data. The selection state
        // is reset in every case.
        if (!byDataObject)
        {
            VertexArray.SetState_Default(false);
        }

        selectedVertexIndex = 0;
        isSegmentSelected = false;
    }

    public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
    {
        int vertexCount = VertexArray.GetLocationCount();
        for (int i = 1; i <= vertexCount; i++)
        {
            TLocation location = VertexArray.GetLocation(i);
            TLocation location2 = GeometryUtils.RotateLocation(centerLocation, rotateBy, location);
            VertexArray.SetLocation(i, location2);
        }
    }

    public override void SetSelectionWithHitLocation(bool value, TLocation location)
    {
        // Selecting goes straight to the base. A false value is treated as a click that cycles
        // through segment, vertex and whole-object deselection.
        if (value)
        {
            base.SetSelectionWithHitLocation(value, location);
            return;
        }

        // Finds the first segment within tolerance, then checks whether the click lies near either
        // end of that segment.
        var locationHitSegment = GetState_HitSegment(location, 3 * 100000);
        var locationHitVertex = GetState_HitVertex(location, locationHitSegment);

        // `&&` binds tighter than `||`. Full deselection happens when no segment is hit at all, or
        // when the middle of the already selected segment is clicked again.
        if (isSegmentSelected && locationHitSegment == selectedVertexIndex && locationHitVertex == 0 || locationHitSegment <= 0)
        {
            base.SetSelectionWithHitLocation(value, location);
            selectedVertexIndex = 0;
            isSegmentSelected = false;
        }
        else if (isSegmentSelected && locationHitSegment == selectedVertexIndex && locationHitVertex == selectedVertexIndex)
        {
            // Clicking the start vertex of the selected segment keeps that vertex selected but
            // leaves segment mode.
            isSegmentSelected = false;
        }
        else if (isSegmentSelected && locationHitSegment == selectedVertexIndex && locationHitVertex != selectedVertexIndex)
        {
            // Clicking the far end of the selected segment moves the selection to that vertex.
            selectedVertexIndex = locationHitVertex;
            isSegmentSelected = false;
        }
        else if (isSegmentSelected && locationHitSegment != selectedVertexIndex && locationHitVertex == 0)
        {
            // Clicking the middle of a different segment selects that segment instead.
            selectedVertexIndex = locationHitSegment;
            isSegmentSelected = true;
        }
        else if (isSegmentSelected && locationHitSegment != selectedVertexIndex && locationHitVertex != 0)
        {
            // Clicking a vertex of a different segment selects that vertex.
            selectedVertexIndex = locationHitVertex;
            isSegmentSelected = false;
        }
        else if (!isSegmentSelected && locationHitVertex != 0 && locationHitVertex == selectedVertexIndex)
        {
            // Clicking the selected vertex a second time deselects the whole polygon.
            base.SetSelectionWithHitLocation(value, location);
            selectedVertexIndex = 0;
            isSegmentSelected = false;
        }
        else if (!isSegmentSelected && locationHitSegment == selectedVertexIndex && locationHitVertex == 0)
        {
            // Clicking the middle of the segment that starts at the selected vertex promotes the
            // selection to that segment.
            isSegmentSelected = true;
        }
        else if (!isSegmentSelected && locationHitSegment != selectedVertexIndex && locationHitVertex == 0)
        {
            selectedVertexIndex = locationHitSegment;
            isSegmentSelected = true;
        }
        else if (!isSegmentSelected && locationHitVertex != 0)
        {
            // Any other vertex hit becomes the selected vertex.
            selectedVertexIndex = locationHitVertex;
            isSegmentSelected = false;
        }

        // Redraws in every case, because the highlighted vertex or segment may have changed.
        this.GraphicallyInvalidate();
    }

    public override void Mirror(TLocation axisLocation)
    {
        int vertexCount = VertexArray.GetLocationCount();
        for (int i = 1; i <= vertexCount; i++)
        {
            TLocation location = VertexArray.GetLocation(i);
            TLocation location2 = GeometryUtils.MirrorCoords(axisLocation, location);
            VertexArray.SetLocation(i, location2);
        }
    }

    public bool GetState_SegmentIsSelected()
    {
        return isSegmentSelected;
    }

    public void SetState_LineWidth(TSize value)
    {
        DataObject.SetLineWidth(value);
    }

    public void SetState_IsSolid(bool value)
    {
        DataObject.SetIsSolid(value);
    }

    public void SetState_Vertex(int i, TLocation location)
    {
        // Indices below 1 are ignored, matching the 1-based numbering.
        if (i < 1)
        {
            return;
        }

        VertexArray.SetLocation(i, location);
    }

    public void SetState_VerticesCount(int value)
    {
        VertexArray.SetLocationCount(value);
    }

    public void SetState_Transparent(bool b)
    {
        DataObject.SetTransparent(b);
    }

    public TSize GetState_LineWidth()
    {
        return DataObject.GetLineWidth();
    }

    public bool GetState_IsSolid()
    {
        return DataObject.GetIsSolid();
    }

    public TLocation GetState_Vertex(int i)
    {
        if (i < 1)
        {
            // Indices below 1 return a marker location with both coordinates at `int.MaxValue`
            // rather than reading the array.
            return new TLocation
            {
                X = int.MaxValue,
                Y = int.MaxValue,
            };
        }

        return VertexArray.GetLocation(i);
    }

    public int GetState_VerticesCount()
    {
        return VertexArray.GetLocationCount();
    }

    public bool GetState_Transparent()
    {
        return DataObject.GetTransparent();
    }

    public virtual bool InsertVertex(int index)
    {
        // VertexArray.InsertLocation(index, VertexArray.GetLocation(index)) adds new vertex with the same coordinates
        // To add vertex on the segment we need to know at least two neighbouring vertices.
        // In base implementation only the first one is known
        VertexArray.InsertLocation(index, VertexArray.GetLocation(index));
        return true;
    }

    public virtual bool RemoveVertex(ref int index)
    {
        // Returns false only when the array is empty. Otherwise the caller's index is clamped to
        // the new count. Example: 5 vertices, remove index 5, the count becomes 4 and `index`
        // becomes 4.
        if (VertexArray.GetLocationCount() > 0)
        {
            VertexArray.RemoveLocation(index);
            if (index > VertexArray.GetLocationCount())
            {
                index = VertexArray.GetLocationCount();
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Virtual hook used by `ClearRedundantVertices`; here it just removes the vertex at `index`.
    /// </summary>
    protected virtual void RemoveRedundantVertex(int index)
    {
        RemoveVertex(ref index);
    }

    /// <summary>
    /// Virtual hook for the collinear pass of `ClearRedundantVertices`; here it also just removes
    /// the vertex at `index`.
    /// </summary>
    protected virtual void RemoveRedundantSegment(int index)
    {
        RemoveVertex(ref index);
    }

    public void ClearAllVertices()
    {
        VertexArray.SetState_Default(false);
    }

    public void SetState_LineStyle(TLineStyle value)
    {
        // Out-of-range styles are rejected before they reach the data object.
        if (!value.IsInRange())
        {
            throw new ArgumentOutOfRangeException("value");
        }

        DataObject.SetLineStyle(value);
    }

    public void SetState_SelectedVertexIndex(int value)
    {
        selectedVertexIndex = value;
        // Clearing the index also leaves segment mode, so no segment flag is left without an
        // index.
        if (selectedVertexIndex == 0)
        {
            isSegmentSelected = false;
        }
    }

    public TLineStyle GetState_LineStyle()
    {
        return DataObject.GetLineStyle();
    }

    public int GetState_SelectedVertexIndex()
    {
        // Returns a value only in segment mode with an in-range index, giving the start vertex of
        // the selected segment; otherwise 0.
        if (!isSegmentSelected || selectedVertexIndex <= 0 || selectedVertexIndex > VertexArray.GetLocationCount())
        {
            return 0;
        }

        return selectedVertexIndex;
    }

    public virtual int GetState_SelectedVertexIndex2()
    {
        if (!isSegmentSelected || selectedVertexIndex <= 0 || selectedVertexIndex > VertexArray.GetLocationCount())
        {
            return 0;
        }

        // End vertex of the selected segment, wrapping for the closing segment. With 4 vertices,
        // segment 4 gives 1 and segment 2 gives 3.
        return selectedVertexIndex == VertexArray.GetLocationCount() ? 1 : selectedVertexIndex + 1;
    }

    public bool GetState_IsEditing()
    {
        return isEditing;
    }

    public void SetState_IsEditing(bool state)
    {
        isEditing = state;
    }

    public bool SameVerticesAs(IPolygon p)
    {
        // Only `SchPolygon` instances can compare equal here; other `IPolygon` types give false.
        return p is SchPolygon polygon && VertexArray.SameAs(polygon.VertexArray);
    }

    public bool SameVerticesAs_Reverse(IPolygon p)
    {
        return p is SchPolygon polygon && VertexArray.ReverseSameAs(polygon.VertexArray);
    }

    public bool VerticesMatch(IPolygon p)
    {
        if (p == null)
        {
            return false;
        }

        // Reference equality short-cuts the element comparison.
        if (this == p)
        {
            return true;
        }

        return SameVerticesAs(p) || SameVerticesAs_Reverse(p);
    }

    public virtual void ReverseVertices()
    {
        VertexArray.ReverseLocationArrray();
    }

    public virtual bool ClearRedundantVertices()
    {
        // First pass removes consecutive duplicates. The index does not advance after a removal,
        // so a run collapses fully: [A,A,A,B] becomes [A,A,B], then [A,B].
        int index = 1;
        bool changed = false;
        while (index < VertexArray.GetLocationCount())
        {
            if (GeometryUtils.LocationsEqual(VertexArray.GetLocation(index), VertexArray.GetLocation(index + 1)))
            {
                this.RemoveRedundantVertex(index);
                changed = true;
            }
            else
            {
                index++;
            }
        }

        // Second pass walks down from `count-1` to 2, so a removal never shifts vertices that are
        // still to be checked. Vertex 1 and the last vertex are never removed here.
        index = VertexArray.GetLocationCount() - 1;
        while (index > 1)
        {
            int previousX = VertexArray.GetLocation(index - 1).X;
            int previousY = VertexArray.GetLocation(index - 1).Y;
            int currentX = VertexArray.GetLocation(index).X;
            int currentY = VertexArray.GetLocation(index).Y;
            int nextX = VertexArray.GetLocation(index + 1).X;
            int nextY = VertexArray.GetLocation(index + 1).Y;
            // The vertex is dropped only when it lies on an axis-aligned line between its
            // neighbours. Example: (0,0),(0,5),(0,10) gives 10 == 5+5, so it is removed;
            // (0,0),(0,15),(0,10) gives 10 != 15+5, so it is kept.
            bool onVerticalLine = previousX == currentX && currentX == nextX && Math.Abs(previousY - nextY) == Math.Abs(previousY - currentY) + Math.Abs(currentY - nextY);
            bool onHorizontalLine = previousY == currentY && currentY == nextY && Math.Abs(previousX - nextX) == Math.Abs(previousX - currentX) + Math.Abs(currentX - nextX);
            if (onVerticalLine || onHorizontalLine)
            {
                this.RemoveRedundantSegment(index);
                changed = true;
            }

            index--;
        }

        return changed;
    }

    public void CheckSelectedVertex()
    {
        // Resets a selection left out of range after vertices were removed or the count changed.
        if (selectedVertexIndex < 0 || selectedVertexIndex > VertexArray.GetLocationCount())
        {
            selectedVertexIndex = 0;
            isSegmentSelected = false;
        }
    }

    public virtual int GetState_HitSegment(TLocation hitLocation, int tolerance)
    {
        int vertexCount = VertexArray.GetLocationCount();
        if (vertexCount <= 0)
        {
            return -1;
        }

        // Open segments are tested in index order and the first hit wins; the closing segment is
        // tested last. With one vertex the loop is skipped and the closing test runs from vertex 1
        // to itself.
        for (int i = 1; i <= vertexCount - 1; i++)
        {
            if (GeometryUtils.HitLineSegment(hitLocation, VertexArray.GetLocation(i), VertexArray.GetLocation(i + 1), Rt_Schematic.Consts.LineWidthArrayC[DataObject.GetLineWidth()], tolerance))
            {
                return i;
            }
        }

        if (GeometryUtils.HitLineSegment(hitLocation, VertexArray.GetLocation(vertexCount), VertexArray.GetLocation(1), Rt_Schematic.Consts.LineWidthArrayC[DataObject.GetLineWidth()], tolerance))
        {
            return vertexCount;
        }

        return -1;
    }

    public int GetState_HitVertex(TLocation hitLocation, int hitSegment)
    {
        // Returns 0 for no segment or an out-of-range segment, meaning no vertex was hit.
        if (hitSegment <= 0 || hitSegment > VertexArray.GetLocationCount())
        {
            return 0;
        }

        var location = VertexArray.GetLocation(hitSegment);
        var location2 = hitSegment < VertexArray.GetLocationCount() ? VertexArray.GetLocation(hitSegment + 1) : VertexArray.GetLocation(1);
        int distanceBetweenLocations = GeometryUtils.GetDistanceBetweenLocations(location, location2);
        int distanceBetweenLocations2 = GeometryUtils.GetDistanceBetweenLocations(hitLocation, location);
        int distanceBetweenLocations3 = GeometryUtils.GetDistanceBetweenLocations(hitLocation, location2);
        // The click counts as a vertex hit within a tenth of the segment length, and the start end
        // is checked first. Example: length 1000, 80 from the start gives `hitSegment`; 950 from
        // the start and 50 from the end gives the next vertex. Integer division makes the
        // threshold 0 for segments shorter than 10.
        if (distanceBetweenLocations2 <= distanceBetweenLocations / 10)
        {
            return hitSegment;
        }

        if (distanceBetweenLocations3 > distanceBetweenLocations / 10)
        {
            return 0;
        }

        return hitSegment == VertexArray.GetLocationCount() ? 1 : hitSegment + 1;
    }

    public override void AddFieldsToHash(IList<string> parameters)
    {
        base.AddFieldsToHash(parameters);
        this.AddFieldToHash(parameters, "IsSolid", DataObject.GetIsSolid());
        this.AddFieldToHash(parameters, "Transparent", DataObject.GetTransparent());
        this.AddFieldToHash(parameters, "LineWidth", (int)DataObject.GetLineWidth());
        this.AddFieldToHash(parameters, "LineStyle", (int)DataObject.GetLineStyle());
        int verticesCount = GetState_VerticesCount();
        // Each vertex adds its own keys, so the hash changes with both the count and the order of
        // the vertices.
        for (int i = 1; i <= verticesCount; i++)
        {
            TLocation location = GetState_Vertex(i);
            this.AddFieldToHash(parameters, $"Vertex.{i}.X", location.X);
            this.AddFieldToHash(parameters, $"Vertex.{i}.Y", location.Y);
        }
    }

    public override bool Import_FromUser()
    {
        throw new NotImplementedException($"{this.GetType().Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name}");
    }

    public virtual bool Import_FromUser_Vertex(int vertexIndex)
    {
        throw new NotImplementedException($"{this.GetType().Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name}");
    }

    public virtual bool Import_FromUser_VertexReadOnly()
    {
        throw new NotImplementedException($"{this.GetType().Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name}");
    }

    public void SynchronizeLocationCountFromInner()
    {
        VertexArray.SynchronizeLocationCountFromInner();
    }

    public void SynchronizeLocationCountToInner()
    {
        VertexArray.SynchronizeLocationCountToInner();
    }

    /// <summary>
    /// Find a longest segment in a polyline, expressed as a start index of the vertex and the length of the segment
    /// </summary>
    /// <param name="index">Index of a start vertex</param>
    /// <param name="length">Length of a longest segment</param>
    public bool TryGetLongestSegmentData(out int index, out int length)
    {
        index = 0;

        int verticesCount = GetState_VerticesCount();
        double maxLengthSqr = 0.0;

        // Only open segments are measured, not the closing one. Ties keep the earliest segment.
        // The maximum is treated as a squared length and its root is rounded. The result is false
        // when there are fewer than two vertices or every segment has zero length.
        for (int i = 1; i < verticesCount; i++)
        {
            double segmentLengthSqr = GeomUtils.CalculateDistanceSqrt(GetState_Vertex(i), GetState_Vertex(i + 1));
            if (segmentLengthSqr > maxLengthSqr)
            {
                index = i;
                maxLengthSqr = segmentLengthSqr;
            }
        }

        length = (int)Math.Sqrt(maxLengthSqr).RoundStd();

        return index != 0;
    }

    public override void HandleBeforeExportEvent(ISchDataImportExportEvent schDataEvent)
    {
        base.HandleBeforeExportEvent(schDataEvent);

        // For unknown or that older format, the vertex count is pushed into the inner store before
        // writing.
        if (schDataEvent.GetVersion().OneOf(TFileFormatVersion.eUnknown, TFileFormatVersion.eOriginal_325_326))
        {
            VertexArray.SynchronizeLocationCountToInner();
        }
    }

    public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
    {
        base.HandleAfterImportEvent(schDataEvent);

        if (schDataEvent.GetVersion().OneOf(TFileFormatVersion.eUnknown, TFileFormatVersion.eOriginal_325_326))
        {
            // Pulls the count back from the inner store. The object's location is then set to the
            // midpoint of the bounding rectangle of its visible children.
            VertexArray.SynchronizeLocationCountFromInner();

            var visibleChildBoundingRect = new BrAllVisibleChildren(this).Calculate();
            var visibleChildLocation = new TLocation
            {
                X = visibleChildBoundingRect.x1.CoordMean(visibleChildBoundingRect.x2),
                Y = visibleChildBoundingRect.y1.CoordMean(visibleChildBoundingRect.y2)
            };

            SetState_Location(visibleChildLocation);
        }
    }

    public void SaveVertices()
    {
        DataObject.SaveVertices();
    }

    public void RestoreVertices()
    {
        DataObject.RestoreVertices();
        // After the data object restores its vertices, the count is re-read so that `VertexArray`
        // matches the restored data.
        SynchronizeLocationCountFromInner();
    }
}
