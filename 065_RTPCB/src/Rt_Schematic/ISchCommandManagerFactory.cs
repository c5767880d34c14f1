using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Host interface ISchCommandManagerFactory (implemented by the schematic core's
    /// SchCommandManagerFactory): a document's command manager, the drag group and the drop target
    /// of a document's view.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchCommandManagerFactory
    {

        /// <summary>
        /// Members found from the implementer in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchCommandManager GetCommandManager([MarshalAs(UnmanagedType.BStr)] string argProjectPath, [MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetDragGroup();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetDragDropTarget([MarshalAs(UnmanagedType.IUnknown)] object argDocument, [MarshalAs(UnmanagedType.IUnknown)] object argPainter);
    }
}
