using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

/// <summary>
/// Points are read by index from zero to GetCount minus one.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("47C96EF6-03A5-4136-A35E-A920B18CCA92")]
public interface IGeometryOperationLines: IGeometryOperation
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
    /// Number of points; each point gives one X and one Y.
    /// </summary>
    int GetCount();

    double GetX(int argIndex);

    double GetY(int argIndex);
} // IGeometryOperationLines
