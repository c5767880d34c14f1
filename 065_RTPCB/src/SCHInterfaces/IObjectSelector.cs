/*
 * Declares a COM-visible, IUnknown-based interface of commands that select and deselect schematic
 * items. Most commands take no arguments. The rest pass one-byte booleans, a start location or a
 * rectangle selection mode. Declaration order fixes the vtable layout the unmanaged side depends
 * on, so members must not be reordered, inserted or removed.
 */
using rt_basic;
using Rt_Schematic;
using rt_schgui_g_po;
using System.Runtime.InteropServices;

namespace SCHInterfaces;

[ComVisible(true)]
[Guid("DC49543D-C246-4E1B-B4FB-6485359B527A")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IObjectSelector
{
    //      Методы выделения элементов
    void ToggleItems();
    void ToggleSingleItem();
    void SelectInside();
    void SelectAll();
    void SelectConnection();

    void SelectLasso();
    void SelectOutside();
    void SelectTouching();
    void SelectTouchingLine();

    void SelectAllInUnion([In][MarshalAs(UnmanagedType.I1)] bool argContextSensitive);

    void SelectByRectangleWithStartLocation([In] TLocation argStartLocation, TRectangleSelectionMode argInitialMode, [MarshalAs(UnmanagedType.I1)] bool argIsModeChangeAllowed);

    void DeSelectAllDocuments();
    void DeSelectAll([MarshalAs(UnmanagedType.I1)] bool argRedraw);

    void DeSelectLasso();
    void DeSelectInside();
    void DeSelectOutside();
    void DeSelectTouching();
    void DeSelectTouchingLine();

    void DeSelectAllInUnion([MarshalAs(UnmanagedType.I1)] bool argContextSensitive);
}
