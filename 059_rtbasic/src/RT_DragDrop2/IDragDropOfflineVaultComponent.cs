/*
 * Declares an IUnknown-based COM interface carrying the state of a component dragged from an
 * offline vault. That state is the drag state, drawn and loaded flags for symbol and footprint,
 * the vault GUID and HRID, the item revision with its child revision and link lists, a visibility
 * folder, a part ID and a footprint GUID. Unlike the sibling drag interfaces, every data member
 * here has a setter, and a DataReady flag is exposed alongside them.
 */
using RT_CommonInterfaces;
using System;
using System.Runtime.InteropServices;
//===============================================================
namespace RT_DragDrop2 {
//===============================================================

[ComVisible(true)]
[Guid("B51D3B27-40B9-40C4-B00C-0FB54120EEC1")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDragDropOfflineVaultComponent : RT_DragDrop.IDragDropObject {

/// <summary>
/// UnmanagedType.I1 marshals each bool as one byte instead of the four-byte Win32 BOOL, so the
/// native side must read and write a single byte.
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
    bool GetFootprintDrawn();
void SetFootprintDrawn([MarshalAs(UnmanagedType.I1)] bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
    bool GetFootprintLoaded();
void SetFootprintLoaded([MarshalAs(UnmanagedType.I1)] bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
    bool GetSymbolDrawn();
void SetSymbolDrawn([MarshalAs(UnmanagedType.I1)] bool argValue);

[return: MarshalAs(UnmanagedType.I1)]
    bool GetSymbolLoaded();
void SetSymbolLoaded([MarshalAs(UnmanagedType.I1)] bool argValue);

[return: MarshalAs(UnmanagedType.BStr)]
    string GetVaultGUID();
void SetVaultGUID([In, MarshalAs(UnmanagedType.BStr)]
    string argValue);

[return: MarshalAs(UnmanagedType.BStr)]
    string GetVaultHRID();
void SetVaultHRID([In, MarshalAs(UnmanagedType.BStr)]
    string argValue);

[return: MarshalAs(UnmanagedType.Interface)]
    Rt_EDMS.IULB_ItemRevision GetRevision();
void SetRevision([In, MarshalAs(UnmanagedType.Interface)]
    Rt_EDMS.IULB_ItemRevision argValue);

/// <summary>
/// Child revisions and their links travel as two separate IInterfaces lists, each passed as an
/// interface pointer.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
    IInterfaces GetChildRevisionList();
void SetChildRevisionList([In, MarshalAs(UnmanagedType.Interface)]
    IInterfaces argValue);

[return: MarshalAs(UnmanagedType.Interface)]
    IInterfaces GetChildRevisionLinkList();
void SetChildRevisionLinkList([In, MarshalAs(UnmanagedType.Interface)]
    IInterfaces argValue);

[return: MarshalAs(UnmanagedType.Interface)]
    Rt_EDMS.IULB_Folder GetConfigVisibilityFolder();
void SetConfigVisibilityFolder([In, MarshalAs(UnmanagedType.Interface)]
    Rt_EDMS.IULB_Folder argValue);

/// <summary>
/// The part ID is a plain int, marshaled as a four-byte integer without any attribute.
/// </summary>
int GetPartID();
void SetPartID(int argValue);

[return: MarshalAs(UnmanagedType.BStr)]
    string GetFootprintGUID();
void SetFootprintGUID([In, MarshalAs(UnmanagedType.BStr)]
    string argValue);

/// <summary>
/// DataReady is a separate flag with its own setter, and this interface does not tie it to any of
/// the other setters.
/// </summary>
[return: MarshalAs(UnmanagedType.I1)]
    bool GetDataReady();
void SetDataReady([MarshalAs(UnmanagedType.I1)] bool argValue);

} // IDragDropOfflineVaultComponent
//===============================================================

} // RT_DragDrop2
//===============================================================
