using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    /// <summary>
    /// The component library manager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentLibraryManager
    {
    }
}
