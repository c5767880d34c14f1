using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

/// <summary>
/// Ellipse given by its center point and full width and height.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("C89A2FD8-89B0-4BF8-84FC-23B02C363B7D")]
public interface IGeometryOperationEllipse: IGeometryOperation
{
    // Returns the type of the operation. Indicates which other getter methods to call.
    new TGeometryOperationType GetOperationType();

    // Returns the brush data of the operation, if any. Brush is used to fill the geometries.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryBrushInfo GetBrush();

    // Returns the pen data of the operation, if any. Pen is used to draw borders.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryPenInfo GetPen();

    /// <summary>
    /// Center is the midpoint of the ellipse, not its top-left corner.
    /// </summary>
    double GetCenterX();

    double GetCenterY();

    // Ellipse size
    double GetWidth();

    double GetHeight();
} // IGeometryOperationEllipse
