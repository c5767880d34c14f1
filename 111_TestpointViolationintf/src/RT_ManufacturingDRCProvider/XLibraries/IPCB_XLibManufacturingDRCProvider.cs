using System.Runtime.InteropServices;

namespace RT_ManufacturingDRCProvider.XLibraries
{
    /// <summary>
    /// The board's provider of manufacturing design-rule checks from the cross-library data.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_XLibManufacturingDRCProvider
    {
    }
}
