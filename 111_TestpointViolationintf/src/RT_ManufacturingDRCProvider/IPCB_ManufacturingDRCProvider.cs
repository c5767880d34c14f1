using System.Runtime.InteropServices;

namespace RT_ManufacturingDRCProvider
{
    /// <summary>
    /// The board's provider of manufacturing design-rule checks.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ManufacturingDRCProvider
    {
    }
}
