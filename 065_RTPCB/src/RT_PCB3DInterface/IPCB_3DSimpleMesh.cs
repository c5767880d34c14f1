using System.Runtime.InteropServices;

namespace RT_PCB3DInterface;

/// <summary>
/// One mesh of a 3D shape collection.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_3DSimpleMesh
{
}
