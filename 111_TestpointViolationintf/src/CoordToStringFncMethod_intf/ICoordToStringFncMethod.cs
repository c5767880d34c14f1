/*
 * COM callback that formats one integer coordinate as text and returns it as a BSTR that the
 * caller frees.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace CoordToStringFncMethod_intf;
[Guid("460B4EE8-F122-4A21-8E53-38A3D9BA6A03")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICoordToStringFncMethod
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string Invoke([In] int argCoord);
}
