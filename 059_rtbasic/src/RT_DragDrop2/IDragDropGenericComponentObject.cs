/*
 * Declares a COM interface, based only on IUnknown, through which native and managed code exchange
 * drag-and-drop state and the identifiers of a dragged generic component. Every GUID and the
 * parameters come back as BSTR strings. Only the drag state and the two symbol flags can be
 * written.
 */
using System;
using System.Runtime.InteropServices;
//===============================================================
namespace RT_DragDrop2 {
//===============================================================

[ComVisible(true)]
[Guid("EE2000CF-17B8-4212-8981-7765351A74FB")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDragDropGenericComponentObject : RT_DragDrop.IDragDropObject {

/// <summary>
/// The vtable follows this declaration order, which is why the drag-state block is declared again
/// here. Moving any member shifts every later slot that a native caller relies on.
/// </summary>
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

[return: MarshalAs(UnmanagedType.I1)]
    bool GetSymbolDrawn();
void SetSymbolDrawn([MarshalAs(UnmanagedType.I1)] bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
    bool GetSymbolLoaded();
void SetSymbolLoaded([MarshalAs(UnmanagedType.I1)] bool argValue);

[return: MarshalAs(UnmanagedType.BStr)]
    string GetVaultGUID();

[return: MarshalAs(UnmanagedType.BStr)]
    string GetSymbolGUID();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSymbolRevisionGUID();

[return: MarshalAs(UnmanagedType.BStr)]
    string GetTemplateGUID();

[return: MarshalAs(UnmanagedType.BStr)]
    string GetFootprintGUID();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetFootprintRevisionGUID();

[return: MarshalAs(UnmanagedType.BStr)]
    string GetParameters();

} // IDragDropGenericComponentObject
//===============================================================

} // RT_DragDrop2
//===============================================================
