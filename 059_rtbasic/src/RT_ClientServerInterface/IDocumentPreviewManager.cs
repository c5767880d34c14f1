/*
 * Declares three COM calls on document previews. Two take an IServerDocument pointer and return
 * nothing, and the third returns an IPreviewImage pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Keeps the previews of documents.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentPreviewManager
    {
        void SavePreview([In, MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
        void InvalidatePreview([In, MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPreviewImage CreatePreviewImage();
    }
}
