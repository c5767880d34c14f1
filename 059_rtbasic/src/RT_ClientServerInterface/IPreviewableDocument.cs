using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A server document that can draw its preview into a preview image; false when it could not.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPreviewableDocument
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GenerateDocumentPreview([In, MarshalAs(UnmanagedType.Interface)] IPreviewImage argPreviewImage);
    }
}
