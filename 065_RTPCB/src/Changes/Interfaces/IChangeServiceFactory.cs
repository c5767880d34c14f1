using System;
using System.Runtime.InteropServices;

namespace Changes.Interfaces
{
    /// <summary>
    /// What the host creates by name to reach the change service.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IChangeServiceFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IChangeService GetChangeService();
    }
}
