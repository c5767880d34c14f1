using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces;

/// <summary>
/// The parameters of a compared component: read by index (name, value) or looked up by name;
/// the importer adds them.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICMP_ParameterList
{
    int GetCount();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName(int argIndex);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetValue(int argIndex);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Exists([In, MarshalAs(UnmanagedType.BStr)] string argName);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetValueByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
    void Add([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
}
