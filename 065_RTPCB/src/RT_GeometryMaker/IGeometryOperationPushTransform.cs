using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

//resulting 3x3 matrix is (m11  m12  0)
//                        (m21  m22  0)
//                        (m31  m32  1)
//Vpoint = Vpoint *  Transform
//Unit matrix is: (1  0  0)
//                (0  1  0)
//                (0  0  1)
//  M11  M12
//| M21  M22 |
//| DX   DY  |
//in other words, this matrix (array) has 3 rows and 2 columns:
//(M11, M12)
//(M21, M22)
//(DX, DY)
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("540825AC-3FC4-4448-BD29-0831FCF35413")]
public interface IGeometryOperationPushTransform: IGeometryOperation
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
    /// Points are row vectors, x' = x*M11 + y*M21 + M31 and y' = x*M12 + y*M22 + M32; for example,
    /// M31 = 5 moves (1,2) to (6,2).
    /// </summary>
    double GetM11();

    double GetM12();

    double GetM21();

    double GetM22();

    /// <summary>
    /// M31 and M32 are the translation DX and DY in the matrix comment above.
    /// </summary>
    double GetM31();

    double GetM32();
} // IGeometryOperationPushTransform
