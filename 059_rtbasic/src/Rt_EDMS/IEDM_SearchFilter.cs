/*
 * Declares read access to a saved search filter, with its component types and parameter conditions
 * each read as a count and then by index.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A saved vault search filter: its full text, component types and parameter conditions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_SearchFilter
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFullTextSearchString();
        int GetComponentTypeCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComponentTypeGUID([In] int argIndex);
        int GetParameterCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterName([In] int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterType([In] int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterValue([In] int argIndex);
        /// <summary>
        /// The numeric bounds come with a separate include flag for each end, read by the same
        /// index as the parameter's name.
        /// </summary>
        double GetParameterMinValue([In] int argIndex);
        double GetParameterMaxValue([In] int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetParameterMinInclude([In] int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetParameterMaxInclude([In] int argIndex);
        /// <summary>
        /// Only getters are declared, so a filter cannot be changed through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetParameterColumnShow([In] int argIndex);
    }
}
