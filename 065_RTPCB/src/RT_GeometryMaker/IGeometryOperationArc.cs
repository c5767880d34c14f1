using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

/// <summary>
/// Redeclaring the base members with new keeps them at the start of this interface's own vtable.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("4137924B-2EB0-4051-923D-1ACEFDC4F3AB")]
public interface IGeometryOperationArc: IGeometryOperation
{
    // Returns the type of the operation. Indicates which other getter methods to call.
    new TGeometryOperationType GetOperationType();

    // Returns the brush data of the operation, if any. Brush is used to fill the geometries.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryBrushInfo GetBrush();

    // Returns the pen data of the operation, if any. Pen is used to draw borders.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryPenInfo GetPen();

    // Arc center
    double GetCenterX();

    /// <summary>
    /// Center and size give the bounding ellipse; the angles select the drawn part of it.
    /// </summary>
    double GetCenterY();

    // Arc size
    double GetWidth();

    double GetHeight();

    // Arc start angle (in gradians)
    double GetStartAngle();

    // Arc sweep angle (in gradians)
    double GetEndAngle();
} // IGeometryOperationArc
