using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.BoardRegion
{
    /// <summary>
    /// A region of the board (rigid-flex), as the split lines and the object factory name it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_BoardRegion : PCBDataModel.Interfaces.GenericObject.IPCBDM_Object
    {
    }
}
