using System.Runtime.InteropServices;

namespace RT_PCB3DMovieMakerInterface;

/// <summary>
/// The 3D movies of a board; PCB3DMovieMakerInterfaces.IPCB3DMovieManager extends it.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_3DMovieManager
{
}
