/*
 * Declares the COM-visible contract for a status bar. Through it, callers read and write status
 * strings by index, get and set a double weight, and push, pop and read the top of a stack of
 * IPercentState objects. It derives directly from IUnknown, so native clients bind to its methods
 * by their position in this list.
 */
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface;

[System.Runtime.InteropServices.GuidAttribute("F2EA8715-BB78-421D-B2E8-8A35E42CBAEF")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.ComVisible(true)]

public interface IStatusBarManager
{
    /// <summary>
    /// The string comes back as a BSTR, which the interop layer copies into a managed string and
    /// then frees.
    /// </summary>
    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]string 
GetState (int argIndex);

    void SetState (int argIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In] string argS);

    double GetMTPercentWeight ();

    void SetMTPercentWeight (double argMTWeight);

    /// <summary>
    /// The percent-stack calls pass IPercentState in and out as COM interface pointers rather than
    /// as managed references.
    /// </summary>
    void PercentStack_Push ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In] IPercentState argPercentState);

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPercentState 
PercentStack_Pop ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPercentState 
PercentStack_Top ();
}
