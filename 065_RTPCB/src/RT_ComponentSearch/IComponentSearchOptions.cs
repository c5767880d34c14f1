using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_ComponentSearch
{
    /// <summary>
    /// Host interface IComponentSearchOptions. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentSearchOptions
    {
    }
}
