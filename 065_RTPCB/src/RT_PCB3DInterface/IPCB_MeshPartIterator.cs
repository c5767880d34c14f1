using System.Runtime.InteropServices;

namespace RT_PCB3DInterface
{
    /// <summary>
    /// An iterator over the mesh parts of a 3D model.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MeshPartIterator
    {
    }
}
