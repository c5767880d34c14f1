/*
 * Declares the COM interface of one variant group option: a name, a unique id and a set of
 * IComponentVariation entries that callers count, index, add, remove and find by unique id.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IVariantGroupOption: one option of a variant group, with the component
    /// variations it applies.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVariantGroupOption
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();
        void DM_SetName([MarshalAs(UnmanagedType.BStr)] string argValue);
        int DM_VariationCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentVariation DM_Variations(int argIndex);
        /// <summary>
        /// This takes no arguments and returns an IComponentVariation wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentVariation DM_AddComponentVariation();
        void DM_RemoveComponentVariation(int argIndex);
        void DM_RemoveComponentVariationByUniqueId([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentVariation DM_FindComponentVariationByUniqueId([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();
    }
}
