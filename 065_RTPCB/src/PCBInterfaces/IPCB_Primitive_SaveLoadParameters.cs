/*
 * Declares a COM interface, not derived from IPCB_Primitive3, exposing a byte of selection-memory
 * flags, a save index, a local unique id, owner-board and split-plane links, and a manual
 * solder-mask expansion. Members pair getters with setters, except the local id and the split
 * plane, which are read-only here.
 */
namespace PCBInterfaces;

// Namespace path: PCBInterfaces.IPCB_Primitive_SaveLoadParameters
// GUID: 2B8D926A-FB4C-4BEC-8AA4-75FB6C318D64
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("2B8D926A-FB4C-4BEC-8AA4-75FB6C318D64")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_Primitive_SaveLoadParameters
{
    /// <summary>
    /// The flags cross as one unsigned byte, so at most eight flag bits fit.
    /// </summary>
    byte GetState_SelectionMemoryFlags();
    void SetState_SelectionMemoryFlags([System.Runtime.InteropServices.In] byte argValue);
    int GetState_IndexForSave();
    void SetState_IndexForSave([System.Runtime.InteropServices.In] int argValue);
    uint GetState_LocalUniqueID();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_SplitPlane GetState_vSplitPlane();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_Board GetState_OwnerBoard();
    void SetState_OwnerBoard(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Board argValue
    );
    int GetState_SolderMaskManualExpansion();
    void SetState_SolderMaskManualExpansion([System.Runtime.InteropServices.In] int argValue);
}
