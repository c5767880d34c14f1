/*
 * Declares an IUnknown-based COM interface for dragging a single item revision. Besides the shared
 * drag state, which can be read and written, it only reads out the revision as an interface
 * pointer and its vault GUID as a BSTR.
 */
using System;
using System.Runtime.InteropServices;
//===============================================================
namespace RT_DragDrop2 {
//===============================================================

[ComVisible(true)]
[Guid("9430DCFF-F1B8-410A-894E-0E1FFFE7D475")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDragDropRevision : RT_DragDrop.IDragDropObject {

[return: MarshalAs(UnmanagedType.I1)]
bool GetCancelDragDrop();
UIntPtr GetCursor();
IntPtr GetDragImage();
IntPtr GetSourceWindow();

void SetCancelDragDrop([In, MarshalAs(UnmanagedType.I1)] bool argValue);
void SetCursor([In] UIntPtr argValue);
void SetDragImage([In] IntPtr argValue);
void SetSourceWindow([In] IntPtr argValue);
void SetCursorIndex([In] int argValue);

/// <summary>
/// This interface has no setter for the revision or the vault GUID.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
    Rt_EDMS.IULB_ItemRevision GetRevision();

[return: MarshalAs(UnmanagedType.BStr)]
    string GetVaultGUID();

} // IDragDropRevision
//===============================================================

} // RT_DragDrop2
//===============================================================
