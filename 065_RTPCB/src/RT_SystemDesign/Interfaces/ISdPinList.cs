/*
 * Declares a COM list of ISdPin objects, read through a count and an int index.
 */
using System.Runtime.InteropServices;


namespace Rt_SystemDesign.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("80890424-706F-41B5-ACDE-7F606CBABA36")]
public interface ISdPinList
{
    int GetCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdPin Get(int argIndex);
}
