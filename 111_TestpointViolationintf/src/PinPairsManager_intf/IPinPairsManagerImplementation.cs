using System.Runtime.InteropServices;

namespace PinPairsManager_intf
{
    /// <summary>
    /// The host's manager of a board's pin pairs.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPinPairsManagerImplementation
    {
    }
}
