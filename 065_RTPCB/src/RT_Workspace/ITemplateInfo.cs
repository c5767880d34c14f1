/*
 * Declares the COM interface that reads a template's source, kind, names, file path, identifiers
 * and notes, and gets or replaces its parameter list through a paired getter and setter. The order
 * of declarations is the vtable order the native side expects.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [Guid("C3F1B301-3340-422B-B9D8-4FD9DA8C16B9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface ITemplateInfo
    {
        /// <summary>
        /// These enums cross as their underlying integer values, so their member values must match
        /// the native definitions exactly.
        /// </summary>
        TTemplateSource Source();
        TTemplateKind Kind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string SubKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DisplayName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name();
        [return: MarshalAs(UnmanagedType.BStr)]
        string FullFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string VaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ItemHRID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ItemRevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ItemRevisionHRID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ItemRevisionStateGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string FolderGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Description();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Note();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Link();
        /// <summary>
        /// I1 keeps the boolean one byte wide to match the native return type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsApplicable();

        [return: MarshalAs(UnmanagedType.Interface)]
        ITemplateParameterList GetParameters();
        /// <summary>
        /// This is the setter paired with GetParameters. The list crosses as an interface pointer,
        /// marshalled in only.
        /// </summary>
        void SetParameters([In, MarshalAs(UnmanagedType.Interface)] ITemplateParameterList argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateCaption();

    }
}
