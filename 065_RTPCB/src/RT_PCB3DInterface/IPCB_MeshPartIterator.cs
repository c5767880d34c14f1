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
        /// <summary>The first part, or null when the model has none.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MeshPart FirstPart();

        /// <summary>The part after the last one returned, or null after the last part.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MeshPart NextPart();
    }
}
