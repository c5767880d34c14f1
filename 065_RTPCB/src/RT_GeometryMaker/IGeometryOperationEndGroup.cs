using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

// A group of geometries that are grouped by a special attribute, for example a component geometry stack.
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D6BA10EA-6E80-45C8-9794-7AC4AEB9B670")]
public interface IGeometryOperationEndGroup: IGeometryOperation
{
    // Returns the type of the operation. Indicates which other getter methods to call.
    new TGeometryOperationType GetOperationType();

    // Returns the brush data of the operation, if any. Brush is used to fill the geometries.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryBrushInfo GetBrush();

    // Returns the pen data of the operation, if any. Pen is used to draw borders.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryPenInfo GetPen();
} // IGeometryOperationEndGroup
