using System;
using System.Runtime.InteropServices;

namespace RT_ComponentSearch
{
    /// <summary>
    /// Host interface ISharedLibrariesSettings: the shared (global) libraries settings the
    /// component search options hand the host. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISharedLibrariesSettings
    {
    }
}
