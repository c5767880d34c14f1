using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.BoardOutline
{
    /// <summary>
    /// The board outline of the data model.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_BoardOutline : PCBDataModel.Interfaces.GenericObject.IPCBDM_Object
    {
    }
}
