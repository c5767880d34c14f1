/*
 * COM list of vertices read by 32-bit index, each giving X, Y and a bulge value.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("3D670235-3259-4290-BFAE-812629BC9352")]
public interface IBulgeVertexList
{
    int GetCount();

    double GetBulge([In] int argIndex);

    double GetX([In] int argIndex);

    double GetY([In] int argIndex);
} // IBulgeVertexList
