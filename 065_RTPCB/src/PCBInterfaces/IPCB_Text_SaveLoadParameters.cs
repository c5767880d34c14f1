/*
 * Declares a COM interface that callers reach by vtable rather than by name, through IUnknown. It
 * exposes paired getters and setters for a text object's X/Y position, justification, snap point
 * and save-index state, plus a few operations that take no arguments. The two boolean properties
 * cross the boundary as a single byte.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBInterfaces
{
/// <summary>
/// Calls bind by vtable slot, and slots follow the order in which members are declared, so
/// inserting, removing or reordering members here breaks binary compatibility with existing
/// implementers.
/// </summary>
[ComVisible(true),
 Guid("4B594E51-5E0A-4C6B-8872-9F5938F5BFBF"),
 InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown),
 ]
public interface IPCB_Text_SaveLoadParameters
{
    int GetState_X();
    void SetState_X(int argX);

    int GetState_Y();
    void SetState_Y(int argY);

    int GetState_AdvanceJustificationX();
    int GetState_AdvanceJustificationY();

    // IntBool - Private Function! [GetState_AdvanceMode]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_AdvanceMode();

    void SetState_AdvanceJustificationX(
        [In] int argValue);

    void SetState_AdvanceJustificationY(
        [In] int argValue);

    /// <summary>
    /// UnmanagedType.I1 passes the flag as one byte instead of the default four-byte Win32 BOOL,
    /// and the getter's return uses the same size.
    /// </summary>
    void SetState_AdvanceMode(
        // IntBool - Private Function! [SetState_AdvanceMode]
        [In, MarshalAs(UnmanagedType.I1)] Boolean argValue);

    int GetState_LoadedSnapPointX();
    int GetState_LoadedSnapPointY();

    void SetState_LoadedSnapPointX(
        [In] int argValue);

    void SetState_LoadedSnapPointY(
        [In] int argValue);

// Private Functions
    void RestoreJustificationCenter(
        [In] RT_PCB.TCoordPoint argPosition);

    void ConvertOldInvertedTextToMultiline();

    void SetState_UseTextAlighmentBySnappingPoint(
        // IntBool - Private Function! [SetState_UseTextAlighmentBySnappingPoint]
        [In, MarshalAs(UnmanagedType.I1)] Boolean argValue);

    // IntBool - Private Function! [GetState_UseTextAlighmentBySnappingPoint]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_UseTextAlighmentBySnappingPoint();

    void SetState_WideStringIndexForSave(
        [In] int argValue);

    int GetState_WideStringIndexForSave();

    void UpdateCachedVCSRevisionNumberIfNeeded();
    void UpdateCachedVCSPrjFolderRevisionNumberIfNeeded();

    void SaveFontCoords();

} // Interface IPCB_Text_SaveLoadParameters
} // End of Namespace
