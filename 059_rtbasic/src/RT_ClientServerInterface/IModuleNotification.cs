using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A notification of the host that a module (server) was loaded; GetModuleName names it (138's
    /// schematic compilator initialises on it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModuleNotification : INotification
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModuleName();
    }
}
