using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// A parameter of a library component: its name, value and whether it is shown.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILibraryParameterData
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        String Name();
        [return: MarshalAs(UnmanagedType.BStr)]
        String Value();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsVisible();
    }
}
