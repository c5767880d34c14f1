using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_ComponentSearch
{
    /// <summary>
    /// Host interface IComponentSearchOptions: the shared libraries settings the component search
    /// keeps.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentSearchOptions
    {
        ISharedLibrariesSettings GetSharedLibrariesSettings();
        void SetSharedLibrariesSettings(ISharedLibrariesSettings argSharedLibrariesSettings);
    }
}
