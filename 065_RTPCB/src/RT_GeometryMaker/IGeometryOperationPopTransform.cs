using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

/// <summary>
/// Restores the transform that was in effect before the matching gotPushTransform.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("B05623E4-2822-4ED1-AEC6-C301918DB261")]
public interface IGeometryOperationPopTransform: IGeometryOperation
{
    // Returns the type of the operation. Indicates which other getter methods to call.
    new TGeometryOperationType GetOperationType();

    // Returns the brush data of the operation, if any. Brush is used to fill the geometries.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryBrushInfo GetBrush();

    // Returns the pen data of the operation, if any. Pen is used to draw borders.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryPenInfo GetPen();
} // IGeometryOperationPopTransform
