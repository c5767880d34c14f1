/*
 * Declares a COM interface through which a caller asks whether the implementer offers a service,
 * named by a string.
 */
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface;

[System.Runtime.InteropServices.GuidAttribute("1DEBA58E-0DF5-4081-93E9-0C1732E7DFAE")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.ComVisible(true)]

public interface ISupportService
{
    /// <summary>
    /// The answer is marked I1, so it crosses as one byte instead of the two-byte VARIANT_BOOL that
    /// COM interop uses by default.
    /// </summary>
    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool 
SupportsService ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argServiceName);
}
