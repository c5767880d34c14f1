/*
 * Declares the COM timer contract. AddHandler returns a uint ID, and RemoveHandler,
 * GetHandlerEnabled and SetHandlerEnabled identify the handler by that ID. SetGlobalEnabled takes
 * a single flag with no ID. CreateThreadTimer returns its own IThreadTimer object instead of an
 * ID.
 */
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface;

[System.Runtime.InteropServices.GuidAttribute("E7ED1E1E-CCE3-4A67-829D-479F1BF2B756")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.ComVisible(true)]

public interface ITimerManager
{
    /// <summary>
    /// The returned uint is the only handle to the registered handler. A caller that discards it
    /// cannot later remove the handler or switch it on or off.
    /// </summary>
    uint AddHandler ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In] ITimerHandler argHandler, uint argInterval, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnabled);

    void RemoveHandler (uint argID);

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool 
GetHandlerEnabled (uint argID);

    void SetHandlerEnabled (uint argID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnabled);

    void SetGlobalEnabled ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnabled);

    /// <summary>
    /// This interval is an int named in seconds, whereas AddHandler takes a uint. The two interval
    /// parameters do not share a type.
    /// </summary>
    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IThreadTimer 
CreateThreadTimer (int argIntervalSec, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In] IThreadTimerCallback argCallback);
}
