using System.Runtime.InteropServices;

namespace RT_PCB3DMovieMakerInterface;

/// <summary>
/// Walks the key frames of a 3D movie.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_3DKeyFrameIterator
{
}
