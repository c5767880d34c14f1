using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// A part source of the part catalog: a supplier or a database, by its GUID and name; its kind is a TPartSourceType value.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartSourceData
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsActive();
        int GetPartSourceType();
    }
}
