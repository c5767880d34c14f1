/*
 * Gathers shared constants: a license error message and four groups of integer codes for shape
 * kinds, surface kinds, curve kinds and shape-check results. Each group is numbered from 0 upward
 * with no gaps, so one integer stands for different things in different groups, and code reading
 * one of these values must know which group it belongs to.
 */
namespace RT_OccWrapper
{
    /// <summary>
    /// Holds only const members, so each value is compiled into the code that uses it.
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// Text of the message for an invalid license.
        /// </summary>
        public const string cInvalidSWLicenseMessage = @"The license of SolidWorks Collaboration with Melnotro Designer is invalid.";
        /// <summary>
        /// Example of the overlap: 4 is Shape_FACE, Surface_Torus, Curve_Parabola and
        /// ShapeCheck_No3DCurve at once. Shape kinds run 0 to 8, surface kinds 0 to 10, curve kinds
        /// 0 to 7, and shape-check results 0 (ShapeCheck_NoError) to 36 (ShapeCheck_CheckFail).
        /// </summary>
        public const int
            Shape_COMPOUND = 0, 
            Shape_COMPSOLID = 1, 
            Shape_SOLID = 2, 
            Shape_SHELL = 3, 
            Shape_FACE = 4, 
            Shape_WIRE = 5, 
            Shape_EDGE = 6, 
            Shape_VERTEX = 7, 
            Shape_SHAPE = 8, 
            Surface_Plane = 0, 
            Surface_Cylinder = 1, 
            Surface_Cone = 2, 
            Surface_Sphere = 3, 
            Surface_Torus = 4, 
            Surface_BezierSurface = 5, 
            Surface_BSplineSurface = 6, 
            Surface_SurfaceOfRevolution = 7, 
            Surface_SurfaceOfExtrusion = 8, 
            Surface_OffsetSurface = 9, 
            Surface_OtherSurface = 10, 
            Curve_Line = 0, 
            Curve_Circle = 1, 
            Curve_Ellipse = 2, 
            Curve_Hyperbola = 3, 
            Curve_Parabola = 4, 
            Curve_BezierCurve = 5, 
            Curve_BSplineCurve = 6, 
            Curve_OtherCurve = 7, 
            ShapeCheck_NoError = 0, 
            ShapeCheck_InvalidPointOnCurve = 1, 
            ShapeCheck_InvalidPointOnCurveOnSurface = 2, 
            ShapeCheck_InvalidPointOnSurface = 3, 
            ShapeCheck_No3DCurve = 4, 
            ShapeCheck_Multiple3DCurve = 5, 
            ShapeCheck_Invalid3DCurve = 6, 
            ShapeCheck_NoCurveOnSurface = 7, 
            ShapeCheck_InvalidCurveOnSurface = 8, 
            ShapeCheck_InvalidCurveOnClosedSurface = 9, 
            ShapeCheck_InvalidSameRangeFlag = 10, 
            ShapeCheck_InvalidSameParameterFlag = 11, 
            ShapeCheck_InvalidDegeneratedFlag = 12, 
            ShapeCheck_FreeEdge = 13, 
            ShapeCheck_InvalidMultiConnexity = 14, 
            ShapeCheck_InvalidRange = 15, 
            ShapeCheck_EmptyWire = 16, 
            ShapeCheck_RedundantEdge = 17, 
            ShapeCheck_SelfIntersectingWire = 18, 
            ShapeCheck_NoSurface = 19, 
            ShapeCheck_InvalidWire = 20, 
            ShapeCheck_RedundantWire = 21, 
            ShapeCheck_IntersectingWires = 22, 
            ShapeCheck_InvalidImbricationOfWires = 23, 
            ShapeCheck_EmptyShell = 24, 
            ShapeCheck_RedundantFace = 25, 
            ShapeCheck_InvalidImbricationOfShells = 26, 
            ShapeCheck_UnorientableShape = 27, 
            ShapeCheck_NotClosed = 28, 
            ShapeCheck_NotConnected = 29, 
            ShapeCheck_SubshapeNotInShape = 30, 
            ShapeCheck_BadOrientation = 31, 
            ShapeCheck_BadOrientationOfSubshape = 32, 
            ShapeCheck_InvalidPolygonOnTriangulation = 33, 
            ShapeCheck_InvalidToleranceValue = 34, 
            ShapeCheck_EnclosedRegion = 35, 
            ShapeCheck_CheckFail = 36;
    }
}
