/*
 * Exposes a name and a value twice, as get-only properties with default BSTR marshaling and as
 * BSTR methods, each in its own vtable slot.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface ITemplateParameter.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITemplateParameter
    {
        string Name { get; }
        string Value { get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue();
    }
}
