using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

/// <summary>
/// Ends the clip started by the latest gotPushClip, so pushes and pops must pair in list order.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("4F99A008-3F80-49B8-B228-11D9C9E14B6F")]
public interface IGeometryOperationPopClip: IGeometryOperation
{
    // Returns the type of the operation. Indicates which other getter methods to call.
    new TGeometryOperationType GetOperationType();

    // Returns the brush data of the operation, if any. Brush is used to fill the geometries.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryBrushInfo GetBrush();

    // Returns the pen data of the operation, if any. Pen is used to draw borders.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryPenInfo GetPen();
} // IGeometryOperationPopClip
