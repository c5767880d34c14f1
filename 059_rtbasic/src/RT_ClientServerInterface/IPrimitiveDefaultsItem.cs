using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// An entry of the primitive defaults options page: caption, group, image, the primitive and its
    /// unit system.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPrimitiveDefaultsItem
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCaption();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGroupName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetImageSource();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetPrimitive();
        int GetUnitSystem();
    }
}
