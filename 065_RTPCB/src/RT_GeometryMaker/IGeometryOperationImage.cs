using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

/// <summary>
/// Source and destination rectangles map a part of the image onto the drawing.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("6FBD986F-2E8E-47F0-963C-6E02AB9DA249")]
public interface IGeometryOperationImage : IGeometryOperation
{
    // Returns the type of the operation. Indicates which other getter methods to call.
    new TGeometryOperationType GetOperationType();

    // Returns the brush data of the operation, if any. Brush is used to fill the geometries.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryBrushInfo GetBrush();

    // Returns the pen data of the operation, if any. Pen is used to draw borders.
    [return:MarshalAs(UnmanagedType.Interface)]
    new IGeometryPenInfo GetPen();

    // Coordinates on the destination bitmap
    double GetDestX1();

    /// <summary>
    /// Together with X1, the first corner of the destination rectangle.
    /// </summary>
    double GetDestY1();

    double GetDestX2();

    double GetDestY2();

    // Coordinates on the source bitmap
    double GetSourceX1();

    /// <summary>
    /// Together with X1, the first corner of the source rectangle.
    /// </summary>
    double GetSourceY1();

    double GetSourceX2();

    double GetSourceY2();

    // From 0 (no filling) to 1 (full filling)
    double GetAlpha();

    // Call to save the SVG image to a file
    void SaveToFile([In,MarshalAs(UnmanagedType.BStr)] string argFileName);
} // IGeometryOperationImage
