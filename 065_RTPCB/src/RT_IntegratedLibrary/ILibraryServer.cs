using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// The integrated library server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILibraryServer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibraryDataReader GetDataReader();
    }
}
