using System.Runtime.InteropServices;

namespace RT_PCB3DInterface;

/// <summary>
/// A collection of 3D shapes (meshes) that a mesh assembly extends.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_3DShapeCollection
{
}
