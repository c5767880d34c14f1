using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

// A group of geometries that are grouped by a special attribute, for example a component geometry stack.
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("104F483D-EBE2-4368-9ABB-6D38D2FC5C41")]
public interface IGeometryOperationBeginGroup: IGeometryOperation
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
    /// Returns the attribute text that identifies the group started here; a gotEndGroup operation
    /// closes it.
    /// </summary>
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetParameters();
} // IGeometryOperationBeginGroup
