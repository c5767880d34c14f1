/*
 * Declares a COM-visible, IUnknown-based interface that turns a schematic pin into a port name
 * returned as a BSTR, plus a parameterless Clear.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    [Guid("69A56A1B-38C9-4E2C-9277-4779BDFBD71E")][ComVisible(true)][InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITransformPinNameToPortName
    {
       void Clear();
       [return: MarshalAs(UnmanagedType.BStr)]
       string GetPortNameForPin([MarshalAs(UnmanagedType.Interface)] ISchPin argPin);
    }
}
