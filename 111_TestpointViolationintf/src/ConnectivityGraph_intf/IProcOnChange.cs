using System.Runtime.InteropServices;

namespace ConnectivityGraph_intf
{
    /// <summary>
    /// The listener a connectivity graph calls when it changes.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProcOnChange
    {
    }
}
