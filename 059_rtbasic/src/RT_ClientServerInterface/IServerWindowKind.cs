/*
 * Describes a window kind that a server registers: a class test through IsOfWindowKindClass, a
 * description and a document name property, all as BSTRs, with the test returning a one-byte I1
 * bool.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A kind of document window a server registers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerWindowKind
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOfWindowKindClass([In, MarshalAs(UnmanagedType.BStr)] string argClass);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWindowKindDescription();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_DocumentName();
    }
}
