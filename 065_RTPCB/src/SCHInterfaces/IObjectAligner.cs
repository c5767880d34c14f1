/*
 * Declares two COM-visible interfaces that unmanaged code calls through IUnknown-based vtables.
 * One holds parameterless alignment commands. The other places, replaces and edits graphical
 * objects in a schematic document shown in a view, and registers callbacks for interactive events.
 * COM interop maps each method to a vtable slot in declaration order, so the member order is part
 * of the binary contract shared with the unmanaged side.
 */
using System;
using System.Runtime.InteropServices;
using Rt_Schematic;
using rt_schgui_g_po;
namespace SCHInterfaces;

/// <summary>
/// The Guid is the interface identity that callers ask for through QueryInterface, so changing it
/// stops existing callers from finding this interface.
/// </summary>
[ComVisible(true)]
[Guid("DF0D58AC-E0E9-4AD8-9DC2-113919EA53AE")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IObjectAligner
{
    //      Методы выравнивания
    void AlignTop();
    void AlignBottom();
    void AlignLeft();
    void AlignRight();
    void AlignCenterHorizontal();
    void AlignCenterVertical();
    void AlignSpaceEquallyHorizontal();
    void AlignSpaceEquallyVertical();
    void AlignObjects();
    void AlignObjectsOnGrid();
}

[ComVisible(true)]
[Guid("166F502E-0DF8-4AD5-A050-90A7BF8973A7")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IObjectGraphicalEditor
{
    IntPtr I_ObjectAddress();
    /// <summary>
    /// argParameters is marshaled as a writable wide-character buffer, so the callee may write text
    /// back into it up to the builder's capacity. argPlacedObject is passed by reference, so the
    /// interface pointer for the placed object can travel both in and out.
    /// </summary>
    TPlacementResult PlaceObject(TObjectId argObjectID, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters, [MarshalAs(UnmanagedType.I1)] bool argParametericPlacement, TPlacementMode argPlacementMode, [In][MarshalAs(UnmanagedType.Interface)] ISchDocument argDocument, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)] ref IGraphicalObject argPlacedObject, [In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGlobalObject, double argStartTime);

    /// <summary>
    /// Booleans here are marshaled as one-byte values instead of the four-byte Win32 BOOL, so the
    /// unmanaged side must read and write a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool EditLocation([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.I1)] bool argForceModalMode);

    [return: MarshalAs(UnmanagedType.I1)]
    bool CanEditTextInPlace([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject);

    [return: MarshalAs(UnmanagedType.I1)]
    bool EditTextInplace([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argView);

    [return: MarshalAs(UnmanagedType.I1)]
    bool EditProperty([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argView, rt_basic.TLocation argLocation);
    TRollOverExitState EditLocationRollOver([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject, [In][MarshalAs(UnmanagedType.Interface)] ISchDocument argDocument, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argView, [In][MarshalAs(UnmanagedType.I1)] bool argUseOwnerContainer);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetModalMode([In] TObjectId argObjectID);
    void ReplaceObject(TObjectId argObjectID, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argReplaceObjectID, [In][MarshalAs(UnmanagedType.Interface)] ISchDocument argDocument, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)] ref IGraphicalObject argPlacedObject);
    void AbortAllInteractiveProcesses();
    [return: MarshalAs(UnmanagedType.Interface)]
    IEditor_GraphicalObject CurrentObjectEditor();
    /// <summary>
    /// These two members still occupy vtable slots. Removing them would shift every later method,
    /// including RegisterCallback, into the wrong slot.
    /// </summary>
    void DoNotUse_RegisterCallback_11();
    void DoNotUse_RegisterCallback_12();
    void RegisterCallback(TInteractiveEvent argCallbackEvent, [MarshalAs(UnmanagedType.Interface)] IInteractiveEventActions argCallbackEventActions);
    void OnInteractiveProcessFinishing([MarshalAs(UnmanagedType.I1)] bool argSuccess);
    void OnInteractiveProcessFinished([MarshalAs(UnmanagedType.I1)] bool argSuccess);
}
