using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

/// <summary>
/// Each polygon is a lines operation holding its own point list.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("85969D62-1619-4396-A25A-7FF21DC367EB")]
public interface IGeometryOperationPolygons: IGeometryOperation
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
    /// Number of polygons; pass indices from zero to one less than this to GetLines.
    /// </summary>
    int GetCount();

    [return:MarshalAs(UnmanagedType.Interface)]
    IGeometryOperationLines GetLines(int argIndex);
} // IGeometryOperationPolygons
