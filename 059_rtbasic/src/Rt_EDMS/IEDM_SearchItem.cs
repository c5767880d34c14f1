/*
 * Declares a search hit as a record with three separate parameter sets, plain, typed and dynamic,
 * each read as a count and then by index.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// One hit of a raw vault search: its object class and its named, typed and dynamic parameters.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_SearchItem : IEDM_Record
    {
        TEDM_ObjectClass GetObjectClass();
        /// <summary>
        /// Looks a parameter up by name, whereas the other plain getters go by index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameter([In, MarshalAs(UnmanagedType.BStr)] string argName);
        int GetParameterCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterName([In] int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterValue([In] int argIndex);
        int GetTypedParameterCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTypedParameterName([In] int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTypedParameterValue([In] int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTypedParameterType([In] int argIndex);
        /// <summary>
        /// Typed and dynamic parameters give their value both as a string and as a double, next to
        /// a type string.
        /// </summary>
        double GetTypedParameterRealValue([In] int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsSystemParameter([In] int argIndex);
        int GetDynamicParameterCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDynamicParameterName([In] int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDynamicParameterValue([In] int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDynamicParameterType([In] int argIndex);
        double GetDynamicParameterRealValue([In] int argIndex);
    }
}
