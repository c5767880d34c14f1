using System.Runtime.InteropServices;
using rt_basic;

namespace RT_IntegratedLibrary;

/// <summary>
/// The components a library search found (ISearchComponentResult items), read through the host's
/// interface list adapter.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISearchComponentResultList : IInterfaceList
{
}
