using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// Manages the part choices of components.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoicesManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFullPCLControlEnabled();
    }
}
