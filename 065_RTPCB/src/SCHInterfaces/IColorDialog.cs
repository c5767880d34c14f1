/*
 * Declares a one-method IUnknown COM interface; Run passes the color by reference so the callee
 * can write it back, and returns a one-byte bool.
 */
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("A7EB6B9B-26F8-453D-BF04-B294A86CC5CF")]
    [System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IColorDialog
    {
        [return: MarshalAs(UnmanagedType.I1)] bool Run(ref uint argColor);
    }
}
