using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    /// <summary>
    /// Base of the component library lists. Every derived list repeats these two members first, then
    /// adds its typed Add, Delete, Get and Find members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAbstractObjectList : IAbstractObject
    {
        new IntPtr I_ObjectAddress();
        Int32 Count();
    }
}
