using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// The libraries that loads with this context resolve models against (PCB libraries registered by path).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILibraryLoadContext
    {
        void RegisterLibrary([In, MarshalAs(UnmanagedType.BStr)] string argFilePath);
        void Clear();
    }
}
