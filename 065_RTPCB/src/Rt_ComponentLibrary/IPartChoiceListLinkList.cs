/*
 * A list of IPartChoiceListLink items that also carries list-level state: an item naming scheme
 * string and a parent group pointer, the same two kinds of value IGroup holds. Items go in through
 * Add, come out by Int32 position through Get, and leave through Delete.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("E897B6DA-A1F2-48DA-8558-3EFE6B81DFDA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoiceListLinkList : IAbstractObjectList
    {
        IntPtr I_ObjectAddress();
        Int32 Count();
        [return: MarshalAs(UnmanagedType.BStr)] string GetItemNamingScheme();
        void SetItemNamingScheme([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)] IAbstractGroup GetParentGroup();
        void SetParentGroup([MarshalAs(UnmanagedType.Interface)] IAbstractGroup argValue);
        Int32 Add([MarshalAs(UnmanagedType.Interface)] IPartChoiceListLink argItem);
        void Delete(Int32 argI);
        /// <summary>
        /// A second Int32 count with its own slot. Counting IUnknown's three slots, Count is slot 4
        /// and this method is slot 11, ahead of Get in slot 12.
        /// </summary>
        Int32 Count_IPartChoiceListLinkList();
        [return: MarshalAs(UnmanagedType.Interface)] IPartChoiceListLink Get(Int32 argI);
    }
}
