using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

/// <summary>
/// Byte-sized and numbered from zero; the values are part of the interface contract, so do not
/// renumber them.
/// </summary>
public enum TGeometryOperationType: byte
{
    gotArc = 0,
    gotEllipse = 1,
    gotImage = 2,
    gotLines = 3,
    gotPolygons = 4,
    gotRoundedRectangle = 5,
    gotString = 6,
    gotPushClip = 7,
    gotPopClip = 8,
    gotPushTransform = 9,
    gotPopTransform = 10,
    gotBeginGroup = 11,
    gotEndGroup = 12
} // TGeometryOperationType

/// <summary>
/// Last must track the highest member, or range checks reject new operation types.
/// </summary>
public static class TGeometryOperationTypeConsts
{
    public const TGeometryOperationType First = TGeometryOperationType.gotArc;
    public const TGeometryOperationType Last = TGeometryOperationType.gotEndGroup;
} // TGeometryOperationTypeConsts

/// <summary>
/// Base of all operations; callers read the type and then cast to the matching derived interface.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("7C0509EF-5A3E-4730-A930-0AC5009F014A")]
public interface IGeometryOperation
{
    // Returns the type of the operation. Indicates which other getter methods to call.
    TGeometryOperationType GetOperationType();

    // Returns the brush data of the operation, if any. Brush is used to fill the geometries.
    [return:MarshalAs(UnmanagedType.Interface)]
    IGeometryBrushInfo GetBrush();

    // Returns the pen data of the operation, if any. Pen is used to draw borders.
    [return:MarshalAs(UnmanagedType.Interface)]
    IGeometryPenInfo GetPen();
} // IGeometryOperation
