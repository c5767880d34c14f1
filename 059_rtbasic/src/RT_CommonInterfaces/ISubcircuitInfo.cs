using System;
using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// A subcircuit a schematic component can be built from.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISubcircuitInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
    }
}
