using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("698B159D-9466-41DA-82DB-AA566041F0D6")]
public interface IGeometryOperationString: IGeometryOperation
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
    /// Anchor point for the string, drawn in the font returned by GetFont.
    /// </summary>
    double GetX();

    double GetY();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetText();

    [return:MarshalAs(UnmanagedType.Interface)]
    IGeometryFontInfo GetFont();
} // IGeometryOperationString
