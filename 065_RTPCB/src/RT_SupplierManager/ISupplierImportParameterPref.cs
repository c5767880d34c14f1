using System;
using System.Runtime.InteropServices;

namespace RT_SupplierManager
{
    /// <summary>
    /// How a supplier attribute is imported into a part: the parameter name it gets, whether it is
    /// left out, numbered by its supplier slot and shown.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISupplierImportParameterPref
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_ImportName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_Exclude();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_Suffix();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_Visible();
    }
}
