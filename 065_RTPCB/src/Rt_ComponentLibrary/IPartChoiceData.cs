/*
 * Carries the data for one part choice. As BSTR strings it holds part source GUID and name, part
 * ID, MPN, manufacturer name, description, its own GUID and a managed part GUID, and it adds two
 * Int32 values, a choice type and a rank. It also points to a required-part-choice object and to a
 * list of sub part choice data, so entries can nest. IPartChoiceDataList stores these entries.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("964DDA7D-F8B7-4F2C-A4A6-E8964CEB3743")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoiceData : IAbstractObject
    {
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)] string GetPartSourceGUID();
        void SetPartSourceGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetPartID();
        void SetPartID([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetMPN();
        void SetMPN([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetManufacturerName();
        void SetManufacturerName([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The choice type is a raw Int32 with no enum type in this interface, so both sides have
        /// to agree on what each number means.
        /// </summary>
        Int32 GetPartChoiceType();
        void SetPartChoiceType(Int32 argValue);
        [return: MarshalAs(UnmanagedType.Interface)] IRequiredPartChoice GetRequiredPartChoice();
        void SetRequiredPartChoice([MarshalAs(UnmanagedType.Interface)] IRequiredPartChoice argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetDescription();
        void SetDescription([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetPartSourceName();
        void SetPartSourceName([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Rank is also a plain Int32, and this interface sets no range for it.
        /// </summary>
        Int32 GetRank();
        void SetRank(Int32 argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetGUID();
        void SetGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The getter returns the sub-list as an interface pointer and the setter takes a whole
        /// list object marked [In].
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] ISubPartChoiceDataList GetSubPartChoiceDatas();
        void SetSubPartChoiceDatas([In] [MarshalAs(UnmanagedType.Interface)] ISubPartChoiceDataList argValue);
        /// <summary>
        /// Like SetSubPartChoiceDatas, this setter marks its argument [In]. For a by-value string
        /// that matches the default direction, so the marshaling equals the earlier setters'.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetManagedPartGUID();
        void SetManagedPartGUID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
