/*
 * Declares a part choice as two matching blocks. All ten getters come first, then the ten setters
 * in the same field order, and that layout fixes their vtable slots. Strings cross as BSTRs and
 * are marked In on the setters. The action uses TActionPartChoice, while the choice type is a
 * plain int.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// A part choice of a component: a part of a part source, with what the part catalog is to do with it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoice2
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPartSourceName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPartSourceGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPartID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMPN();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetManufacturerName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        /// <summary>
        /// The action is an enum, but the part choice type next to it is a raw int with no enum in
        /// the signature.
        /// </summary>
        TActionPartChoice GetAction();
        int GetPartChoiceType();
        /// <summary>
        /// The setters start here. Adding a field takes a getter slot before this line and a setter
        /// slot after it, which shifts every later slot.
        /// </summary>
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetPartSourceName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetPartSourceGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetPartID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetMPN([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetManufacturerName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetAction(TActionPartChoice argValue);
        void SetPartChoiceType(int argValue);
    }
}
