using System.Runtime.InteropServices;

namespace RT_IPP;

/// <summary>
/// Registered with an interactive properties holder to hear about its changes.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IInteractivePropertiesListener
{
}
