using System.Runtime.InteropServices;

namespace StorageManagerInterfaces;

/// <summary>
/// The global variables of a board's parameter list.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ParameterList_GlobalVars
{
}
