using System.Runtime.InteropServices;

namespace RT_ManufacturingInfo
{
    /// <summary>
    /// The board's provider of manufacturing information.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ManufacturingInfoProvider
    {
    }
}
