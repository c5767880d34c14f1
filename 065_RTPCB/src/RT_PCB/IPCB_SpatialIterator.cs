using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Iterator over the objects of a board that lie in an area, made by the board's
    /// SpatialIterator_Create and released by its SpatialIterator_Destroy. Its callers use only the
    /// filters and the First/Next walk of IPCB_AbstractIterator.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SpatialIterator : IPCB_AbstractIterator
    {
    }
}
