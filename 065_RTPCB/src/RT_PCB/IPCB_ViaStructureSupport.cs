using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>
/// Interface IPCB_ViaStructureSupport.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("84AB8D85-E40B-4413-8FF9-8A3C209C437F")]
public interface IPCB_ViaStructureSupport
{

    #region Methods

    /// <returns>RT_PCB.TViaStructureType</returns>
    TViaStructureType GetState_ViaStructureType();

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_ViaStructureType([In] TViaStructureType argValue);

    /// <returns>RT_PCB.IPCB_ViaStructure</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ViaStructure GetState_ViaStructure();

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_ViaStructure(
        [In]
        [MarshalAs(UnmanagedType.Interface)]
        IPCB_ViaStructure argValue);

    /// <returns>RT_PCB.IPCB_ViaStructure</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ViaStructure GetViaStructureReplica();

    #endregion Methods
}
