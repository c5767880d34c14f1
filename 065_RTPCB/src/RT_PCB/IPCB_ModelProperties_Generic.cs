using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The properties of a generic (imported) 3D model: an iterator over its mesh parts.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ModelProperties_Generic : IPCB_ModelProperties_Base
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB3DInterface.IPCB_MeshPartIterator MeshPartIterator();
    }
}
