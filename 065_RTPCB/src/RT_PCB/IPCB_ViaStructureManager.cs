using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>
/// Interface IPCB_ViaStructureManager.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("FB984CA6-6A51-4E26-9D88-43F7837654CC")]
public interface IPCB_ViaStructureManager
{

    #region Methods

    /// <returns>System.Int32</returns>
    int GetState_Count();

    /// <param name="argIndex">argIndex</param>
    /// <returns>RT_PCB.IPCB_ViaStructure</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ViaStructure GetState_Item(int argIndex);

    /// <returns>System.Void</returns>
    void Clear();

    /// <param name="argFullFeatureList">argFullFeatureList</param>
    /// <param name="argViaStructureType">argViaStructureType</param>
    /// <returns>RT_PCB.IPCB_ViaStructure</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ViaStructure CreateViaStructure(
        [MarshalAs(UnmanagedType.I1)] bool argFullFeatureList,
        TViaStructureType argViaStructureType);

    /// <param name="argViaStructure">argViaStructure</param>
    /// <returns>RT_PCB.IPCB_ViaStructure</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ViaStructure RegisterViaStructure(
        [In]
        [MarshalAs(UnmanagedType.Interface)]
        IPCB_ViaStructure argViaStructure);

    /// <returns>System.Void</returns>
    void ClearFeatureTypeCounter();

    /// <param name="argFeatureType">argFeatureType</param>
    /// <param name="argIncrement">argIncrement</param>
    /// <returns>System.Void</returns>
    void ChangeFeatureTypeCounter(
        TViaStructureFeatureType argFeatureType,
        [MarshalAs(UnmanagedType.I1)] bool argIncrement);

    /// <param name="argFeatureType">argFeatureType</param>
    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsFeatureTypeExists(TViaStructureFeatureType argFeatureType);

    #endregion Methods
}
