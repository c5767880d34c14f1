using System.Runtime.InteropServices;

namespace RT_PCB3DMovieMakerInterface;

/// <summary>
/// Walks the 3D movies of a board.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_3DMovieIterator
{
}
