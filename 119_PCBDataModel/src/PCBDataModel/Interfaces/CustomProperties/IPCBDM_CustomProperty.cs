using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.CustomProperties
{
    /// <summary>
    /// One custom property of a property list; the typed kinds (IPCBDM_CustomPropertyString ...) extend it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_CustomProperty
    {
    }
}
