using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

/// <summary>
/// Rectangle given by two corners, with elliptical corners of the X and Y radii below.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("DC4CC46A-D5DC-4381-B6EA-97C9B15B7563")]
public interface IGeometryOperationRoundedRectangle: IGeometryOperation
{
    // Returns the type of the operation. Indicates which other getter methods to call.
    new TGeometryOperationType GetOperationType();

    // Returns the brush data of the operation, if any. Brush is used to fill the geometries.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryBrushInfo GetBrush();

    // Returns the pen data of the operation, if any. Pen is used to draw borders.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryPenInfo GetPen();

    double GetX1();

    double GetY1();

    double GetX2();

    double GetY2();

    /// <summary>
    /// The X and Y radii can differ, which gives elliptical rather than circular corners.
    /// </summary>
    double GetCornerXRadius();

    double GetCornerYRadius();
} // IGeometryOperationRoundedRectangle
