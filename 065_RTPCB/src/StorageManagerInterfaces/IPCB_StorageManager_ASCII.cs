using System.Runtime.InteropServices;

namespace StorageManagerInterfaces;

/// <summary>
/// Saves and loads boards in the ASCII format.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_StorageManager_ASCII
{
}
