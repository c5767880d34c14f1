/*
 * Orders annotation objects by their position on the sheet for one of four sort orders, using
 * either the designator location or the part location. Compare picks a two-key comparison for the
 * order given at construction. Each key compares one axis, and the second axis decides only when
 * the first differs by no more than the tolerance. The static location helper is also used by the
 * sorter to put objects into bands, so both work on the same converted coordinates.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.Utils;
using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation;

internal class AnnotationObjectComparer : IComparer<AnnotationObject>
{
    /// <summary>
    /// Coordinate differences up to and including this value count as equal. For example, X values
    /// 400000 and 320000 differ by 80000, so the comparison falls through to the other axis.
    /// </summary>
    private const int AnnotationObjectSortTolerance = 100000;

    private readonly TSortLocation sortLocation;
    private readonly TSortOrder sortOrder;

    public AnnotationObjectComparer(TSortOrder sortOrder, TSortLocation sortLocation)
    {
        this.sortOrder = sortOrder;
        this.sortLocation = sortLocation;
    }

    /// <summary>
    /// Returns the point to sort on, and throws for a location kind other than designator or part.
    /// </summary>
    public static Point AnnotationObjectSortLocation(AnnotationObject annotationObject, TSortLocation sortLocation)
    {
        int x;
        int y;
        switch (sortLocation)
        {
            case TSortLocation.aslDesignator:
                x = annotationObject.DesignatorLocationX;
                y = annotationObject.DesignatorLocationY;
                break;
            case TSortLocation.aslPart:
                x = annotationObject.LocationX;
                y = annotationObject.LocationY;
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(sortLocation), sortLocation, null);
        }
        // Each coordinate goes through CoordToDxps and back through DxpsToCoord, so the comparer
        // and the band calculation both work on the value that survives that conversion rather
        // than on the raw one.
        x = RtSchematicExt.DxpsToCoord(RtSchematicExt.CoordToDxps(x));
        y = RtSchematicExt.DxpsToCoord(RtSchematicExt.CoordToDxps(y));
        return new Point(x, y);
    }

    /// <summary>
    /// Dispatches on the order fixed at construction. An unknown order throws instead of falling
    /// back to a default.
    /// </summary>
    public int Compare(AnnotationObject objectA, AnnotationObject objectB)
    {
        switch (sortOrder)
        {
            case TSortOrder.eUpThenAcross:
                return AnnotationObjectSort_UpThenAcross(objectA, objectB);
            case TSortOrder.eDownThenAcross:
                return AnnotationObjectSort_DownThenAcross(objectA, objectB);
            case TSortOrder.eAcrossThenUp:
                return AnnotationObjectSort_AcrossThenUp(objectA, objectB);
            case TSortOrder.eAcrossThenDown:
                return AnnotationObjectSort_AcrossThenDown(objectA, objectB);
            default:
                throw new ArgumentOutOfRangeException(nameof(sortOrder), sortOrder, null);
        }
    }

    /// <summary>
    /// Sorts by X ascending first, then by Y ascending. A null on either side returns 0, so a null
    /// compares equal to everything.
    /// </summary>
    private int AnnotationObjectSort_UpThenAcross(AnnotationObject objectA, AnnotationObject objectB)
    {
        if (objectA == null || objectB == null)
            return 0;
        
        var pointA = AnnotationObjectSortLocation(objectA, sortLocation);
        var pointB = AnnotationObjectSortLocation(objectB, sortLocation);

        var diffSign = GetDiffSignWithTolerance(pointA.X, pointB.X);
        if (diffSign == 0)
            diffSign = GetDiffSignWithTolerance(pointA.Y, pointB.Y);
        return diffSign;
    }

    /// <summary>
    /// Sorts by X ascending first, then by Y descending, because the Y result is negated and a
    /// larger Y sorts earlier.
    /// </summary>
    private int AnnotationObjectSort_DownThenAcross(AnnotationObject objectA, AnnotationObject objectB)
    {
        if (objectA == null || objectB == null)
            return 0;
        
        var pointA = AnnotationObjectSortLocation(objectA, sortLocation);
        var pointB = AnnotationObjectSortLocation(objectB, sortLocation);

        var diffSign = GetDiffSignWithTolerance(pointA.X, pointB.X);
        if (diffSign == 0) // horizontal locations are within tolerance, so order by vertical location
            diffSign = -GetDiffSignWithTolerance(pointA.Y, pointB.Y);
        return diffSign;
    }

    /// <summary>
    /// Sorts by Y ascending first, then by X ascending when the Y values are within tolerance.
    /// </summary>
    private int AnnotationObjectSort_AcrossThenUp(AnnotationObject objectA, AnnotationObject objectB)
    {
        if (objectA == null || objectB == null)
            return 0;
        
        var pointA = AnnotationObjectSortLocation(objectA, sortLocation);
        var pointB = AnnotationObjectSortLocation(objectB, sortLocation);

        var diffSign = GetDiffSignWithTolerance(pointA.Y, pointB.Y);
        if (diffSign == 0)
            diffSign = GetDiffSignWithTolerance(pointA.X, pointB.X);
        return diffSign;
    }
    
    /// <summary>
    /// Sorts by Y descending first, through the negated result, then by X ascending. The sorter
    /// also walks its bands from the highest down for this order.
    /// </summary>
    private int AnnotationObjectSort_AcrossThenDown(AnnotationObject objectA, AnnotationObject objectB)
    {
        if (objectA == null || objectB == null)
            return 0;
        
        var pointA = AnnotationObjectSortLocation(objectA, sortLocation);
        var pointB = AnnotationObjectSortLocation(objectB, sortLocation);

        var diffSign = -GetDiffSignWithTolerance(pointA.Y, pointB.Y);
        if (diffSign == 0)
            diffSign = GetDiffSignWithTolerance(pointA.X, pointB.X);
        return diffSign;
    }

    /// <summary>
    /// Returns the sign of valueA minus valueB, or 0 when the absolute difference is at most the
    /// tolerance. For example, 500000 vs 300000 gives 1, 300000 vs 500000 gives -1, and 300000 vs
    /// 350000 gives 0.
    /// </summary>
    private int GetDiffSignWithTolerance(int valueA, int valueB)
    {
        var diff = valueA - valueB;
        if (Math.Abs(diff) > AnnotationObjectSortTolerance)
            return Math.Sign(diff);
        return 0;
    }
}
