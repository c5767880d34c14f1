using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.BoardRegionsManager
{
    /// <summary>
    /// The board's regions of the data model, as the data model hands them out.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_BoardRegionsManager : PCBDataModel.Interfaces.GenericObject.IPCBDM_Object
    {
    }
}
