/*
 * Declares the COM interface of a variant group. It holds an ordered set of IVariantGroupOption
 * entries that callers count, index, add by name, find and remove, along with a name, a reference
 * id and a reference type that each have their own setter. Slots follow declaration order directly
 * after IUnknown.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IVariantGroup: a named group of variant options of a project, found by name
    /// or unique id, with what it was made from.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVariantGroup
    {
        int DM_OptionCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVariantGroupOption DM_Option(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVariantGroupOption DM_AddOption([MarshalAs(UnmanagedType.BStr)] string argOptionName);
        /// <summary>
        /// There are three removal slots, by position, by name and by unique id. Each is void, so a
        /// failure can only surface as an exception from a failing HRESULT.
        /// </summary>
        void DM_RemoveOption(int argIndex);
        void DM_RemoveOptionByName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_RemoveOptionByUniqueId([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVariantGroupOption DM_FindOptionByName([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVariantGroupOption DM_FindOptionByUniqueId([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();
        void DM_SetName([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ReferenceId();
        void DM_SetReferenceId([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// TVaraintGroupSource crosses as its enum value in both directions.
        /// </summary>
        TVaraintGroupSource DM_ReferenceType();
        void DM_SetReferenceType(TVaraintGroupSource argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();
    }
}
