/*
 * Declares the COM interface that adds and removes preference listeners. Registering and
 * unregistering are two separate calls, each taking the listener object.
 */
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface;

[System.Runtime.InteropServices.GuidAttribute("8121F9BD-0C93-4B8C-AE8C-BA89AA71D7B0")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.ComVisible(true)]

public interface ISystemPreferencesCallbacks
{
    /// <summary>
    /// The listener crosses as a COM interface pointer, not as a managed reference.
    /// </summary>
    void RegisterListener ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In] ISystemPreferencesListener argListener);

    void UnregisterListener ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In] ISystemPreferencesListener argListener);
}
