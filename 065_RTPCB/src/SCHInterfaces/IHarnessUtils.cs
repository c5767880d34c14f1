/*
 * Exposes to COM one entry point that hands out three further utility interfaces and resolves a
 * drag-and-drop target object for a given document and painter.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// The interface is IUnknown-based, so callers bind by vtable slot. Reordering or inserting
    /// members shifts every later slot and breaks existing native clients.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("21A9B63A-229A-4D14-AFAF-5693CC0FB5AE")]
    public interface IHarnessUtils
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IHarnessSaveLoadUtils SaveLoadUtils();

        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IHarnessDataModelUtils DataModelUtils();

        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.ISpatialAnalysisContextsManager SpatialAnalysisContextsManager();

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetDragDropTarget([In, MarshalAs(UnmanagedType.Interface)] ISchDocument argDocument, [In, MarshalAs(UnmanagedType.Interface)] ISCHPainter argPainter);
    }
}
