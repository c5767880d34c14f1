using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.LayerObj
{
    /// <summary>
    /// A coverlay outline layer of the layer stack.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_CoverlayOutlineLayer
    {
    }
}
