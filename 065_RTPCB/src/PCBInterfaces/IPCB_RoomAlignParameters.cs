/*
 * Declares a COM interface over a set of layout settings: row and column counts, an origin,
 * spacing with an automatic flag, a grid flag, and a sort name with its direction. All getters
 * come first, then setters in the same order, then Replicate. Since each slot follows declaration
 * order, a new member belongs only at the end.
 */
namespace PCBInterfaces;

// Namespace path: PCBInterfaces.IPCB_RoomAlignParameters
// GUID: D7675D7F-814A-4720-B2F7-384203117FBD
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("D7675D7F-814A-4720-B2F7-384203117FBD")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_RoomAlignParameters
{
    System.IntPtr I_ObjectAddress();
    /// <summary>
    /// Counts, origin and spacing are plain signed ints, and the interface states no bounds for
    /// them, including zero or negative values.
    /// </summary>
    int GetState_RowCount();
    int GetState_ColCount();
    int GetState_OriginX();
    int GetState_OriginY();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_AutoSpacing();
    int GetState_SpacingX();
    int GetState_SpacingY();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_MoveToGrid();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_SortName();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Ascending();
    void SetState_RowCount([System.Runtime.InteropServices.In] int argValue);
    void SetState_ColCount([System.Runtime.InteropServices.In] int argValue);
    void SetState_OriginX([System.Runtime.InteropServices.In] int argValue);
    void SetState_OriginY([System.Runtime.InteropServices.In] int argValue);
    void SetState_AutoSpacing([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    void SetState_SpacingX([System.Runtime.InteropServices.In] int argValue);
    void SetState_SpacingY([System.Runtime.InteropServices.In] int argValue);
    void SetState_MoveToGrid([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The sort name crosses as a BSTR. The In attribute means the callee's changes to the string
    /// are not copied back.
    /// </summary>
    void SetState_SortName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
    void SetState_Ascending([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Returns this same interface type, so the copy's members are reachable without a cast.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    PCBInterfaces.IPCB_RoomAlignParameters Replicate();
}
