using System.Runtime.InteropServices;

namespace RT_PCB3DMovieMakerInterface;

/// <summary>
/// One camera position of a 3D movie; PCB3DMovieMakerInterfaces.IPCB3DKeyFrame adds its members after these.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_3DKeyFrame
{
}
