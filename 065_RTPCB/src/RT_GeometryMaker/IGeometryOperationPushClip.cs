using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

/// <summary>
/// Clip rectangle given by two corners; it lasts until the matching gotPopClip.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("8879B9D6-E29C-4E11-9CA0-005A2ABAE6E0")]
public interface IGeometryOperationPushClip: IGeometryOperation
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
    /// X1 and Y1 give one corner, X2 and Y2 the opposite corner.
    /// </summary>
    double GetX1();

    double GetY1();

    double GetX2();

    double GetY2();
} // IGeometryOperationPushClip
