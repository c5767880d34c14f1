using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// Identifies a part of a part source: the source, the part id, the manufacturer and its part number.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartIdentifier
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPartSourceGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPartID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetManufacturerName();
        void SetPartSourceGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetPartID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetManufacturerName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMPN();
        void SetMPN([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
