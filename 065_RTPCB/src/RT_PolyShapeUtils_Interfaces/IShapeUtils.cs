/*
 * Declares a COM-visible set of geometry operations on one shape. The operations test whether a
 * point is inside, produce reversed, cloned, approximated or arc-restored shapes, and return the
 * shape's points, its area and a quad tree built over its edges. They also look for
 * self-intersections, either the first one or all of them. Shapes, point lists and trees cross the
 * boundary as interface pointers, and points cross as the blittable TPoint2D struct.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0181FCFE-4426-4C38-85C7-510BAE222E05")]
    public interface IShapeUtils
    {
        
        /// <summary>
        /// Booleans here are marshaled as one byte (I1), not the default four-byte form, so native
        /// implementations must return a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPointInside(TPoint2D argPoint);

        [return: MarshalAs(UnmanagedType.Interface)]
        IShape GetReversedShape();

        [return: MarshalAs(UnmanagedType.Interface)]
        IShape CloneShape();

        [return: MarshalAs(UnmanagedType.Interface)]
        IShape GetApproximatedShape(double argccuracy);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPoint2DList GetShapePoints();

        /// <summary>
        /// The result is a plain double; argpproxAccuracy is passed through as given.
        /// </summary>
        double GetShapeArea(double argpproxAccuracy);

        [return: MarshalAs(UnmanagedType.Interface)]
        IQuadTree BuildSpatialTreeForShape(int argMaxEdgesInQuad);
        
        /// <summary>
        /// Both bool parameters are also marshaled as single bytes, which must match the native
        /// signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IShape RestoreArcs(double argTolerance, [MarshalAs(UnmanagedType.I1)] bool argIsContourClockwise, [MarshalAs(UnmanagedType.I1)] bool argKeepArcsInsideContour);

        /// <summary>
        /// The bool result says whether a crossing was found; the edge indices and the point are
        /// written to the out parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FindSelfIntersection(out int argEdgeIndex1, out int argEdgeIndex2, out TPoint2D argIntersectionPoint);

        /// <summary>
        /// Both result collections come back as out interface pointers alongside the one-byte
        /// success flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FindAllSelfIntersections([MarshalAs(UnmanagedType.Interface)] out IIntersectedEdgesIndexPairList argIntersectedEdgesIndexPairs, [MarshalAs(UnmanagedType.Interface)] out IPoint2DList argIntersectionPoints);
    }
}
