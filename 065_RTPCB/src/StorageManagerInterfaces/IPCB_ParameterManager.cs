using System.Runtime.InteropServices;

namespace StorageManagerInterfaces;

/// <summary>
/// Reads and writes board objects as parameter lists.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ParameterManager
{
}
