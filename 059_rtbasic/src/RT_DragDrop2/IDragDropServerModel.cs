/*
 * Declares an IUnknown-based COM interface for dragging a model from a server. It exposes the
 * shared drag state, the symbol drawn and loaded flags, the model's revision, vault GUID and HRID,
 * an offline-mode flag, a model kind and a parameter string. Apart from the drag state and the two
 * symbol flags, every member is read-only.
 */
using System;
using System.Runtime.InteropServices;
//===============================================================
namespace RT_DragDrop2 {
//===============================================================

[ComVisible(true)]
[Guid("D679BB9B-690B-4113-B3CB-1FEC71AE650F")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDragDropServerModel : RT_DragDrop.IDragDropObject {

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

[return: MarshalAs(UnmanagedType.Interface)]
    Rt_EDMS.IULB_ItemRevision GetRevision();

[return: MarshalAs(UnmanagedType.BStr)]
    string GetVaultGUID();
[return: MarshalAs(UnmanagedType.BStr)]
    string GetVaultHRID();

[return: MarshalAs(UnmanagedType.I1)]
    bool GetIsOfflineMode();

/// <summary>
/// The model kind is a BSTR rather than an enum, so the interface itself puts no limit on its
/// values.
/// </summary>
[return: MarshalAs(UnmanagedType.BStr)]
    string GetModelKind();

[return: MarshalAs(UnmanagedType.BStr)]
    string GetParameters();

} // IDragDropServerModel
//===============================================================

} // RT_DragDrop2
//===============================================================
