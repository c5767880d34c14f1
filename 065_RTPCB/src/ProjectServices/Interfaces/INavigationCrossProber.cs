/*
 * Declares the calls by which navigation asks a document to cross-probe to one object or a group,
 * or to cross-select objects, each call carrying the name of the source document as a BSTR. As an
 * IUnknown-only interface it is called by vtable slot in declaration order, so members must not be
 * reordered.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_InterfaceListAdapter;
using RT_Workspace;
namespace ProjectServices.Interfaces
{
    /// <summary>
    /// Host interface INavigationCrossProber.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INavigationCrossProber
    {
        /// <summary>
        /// The result crosses as a one-byte boolean, so native code must read a single byte, not a
        /// four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanCrossSelect([MarshalAs(UnmanagedType.BStr)] string argCrossSelectSourceDocument);
        /// <summary>
        /// Group and selection calls take an IInterfaceListAdapter, while the single-object call
        /// takes an IDMObject.
        /// </summary>
        void CrossProbeToGroup([MarshalAs(UnmanagedType.Interface)] IInterfaceListAdapter argObjectList, THighlightMethodSet argHighlightMethodSet, [MarshalAs(UnmanagedType.BStr)] string argCrossProbeSourceDocument);
        void CrossProbeToObject([MarshalAs(UnmanagedType.Interface)] IDMObject argDMObject, THighlightMethodSet argHighlightMethodSet, [MarshalAs(UnmanagedType.BStr)] string argCrossProbeSourceDocument);
        void CrossSelectObjects([MarshalAs(UnmanagedType.Interface)] IInterfaceListAdapter argObjectList, [MarshalAs(UnmanagedType.BStr)] string argCrossSelectSourceDocument);
    }
}
