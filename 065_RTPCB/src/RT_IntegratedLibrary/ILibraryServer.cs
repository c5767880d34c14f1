/*
 * Declares the COM entry point of the integrated library. It hands out a library data reader and
 * builds drag-and-drop objects for placing components. A component can be identified by component
 * and library GUIDs, by a parameter string with a library kind, or by vault item and revision
 * identifiers. The interface is IUnknown-based, so native callers reach each method by its
 * position in the declaration.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// The integrated library server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILibraryServer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibraryDataReader GetDataReader();
        /// <summary>
        /// Both flags are marshaled as one-byte booleans, and each string goes over as a BSTR. The
        /// drag-drop object comes back as a COM interface pointer wrapped for managed use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_DragDrop.IDragDropObject CreateComponentPlaceDragDrop([MarshalAs(UnmanagedType.I1)] bool argIsVault, [In, MarshalAs(UnmanagedType.BStr)] string argComponentGUID, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryGUID, [MarshalAs(UnmanagedType.I1)] bool argFileBased, int argPartId, [In, MarshalAs(UnmanagedType.BStr)] string argSymbolParameters, [In, MarshalAs(UnmanagedType.BStr)] string argFootprintParameters);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_DragDrop.IDragDropObject GetDragDropLibraryComponent([In, MarshalAs(UnmanagedType.BStr)] string argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_DragDrop.IDragDropObject GetDragDropVaultComponent([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemHRID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionName, [In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFootprintGUID, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);
        /// <summary>
        /// Unlike the other drag-drop getters, this one takes no arguments at all.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_DragDrop2.IDragDropOfflineVaultComponent GetDragDropOfflineVaultComponent();
    }
}
