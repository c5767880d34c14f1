using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB;

/// <summary>
/// Interface IPCB_ViaStyleParams.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("7683B70D-5A58-4794-B33E-DA166EB60C94")]
public interface IPCB_ViaStyleParams
{

    #region Methods

    /// <param name="argLayer">argLayer</param>
    /// <returns>System.Int32</returns>
    int GetState_Diameters(TV7_Layer argLayer);

    /// <returns>System.Int32</returns>
    int GetState_HoleDia();

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ManualSolderMaskExpantion();

    /// <returns>RT_PCB.TPadMode</returns>
    TPadMode GetState_Mode();

    /// <returns>System.Int32</returns>
    int GetState_SolderMaskBottomExpansion();

    /// <returns>System.Int32</returns>
    int GetState_SolderMaskExpansion();

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_SolderMaskExpansionFromHoleEdge();

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_TentingBottom();

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_TentingTop();

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_UseSeparateExpansions();

    /// <param name="argLayer">argLayer</param>
    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_Diameters(
        TV7_Layer argLayer,
        [In] int argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_HoleDia([In] int argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_ManualSolderMaskExpantion(
        [In]
        [MarshalAs(UnmanagedType.I1)]
        bool argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_Mode([In] TPadMode argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_SolderMaskBottomExpansion([In] int argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_SolderMaskExpansion([In] int argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_SolderMaskExpansionFromHoleEdge(
        [In]
        [MarshalAs(UnmanagedType.I1)]
        bool argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_TentingBottom(
        [In]
        [MarshalAs(UnmanagedType.I1)]
        bool argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_TentingTop(
        [In]
        [MarshalAs(UnmanagedType.I1)]
        bool argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_UseSeparateExpansions(
        [In]
        [MarshalAs(UnmanagedType.I1)]
        bool argValue);

    /// <returns>System.Int32</returns>
    int GetMaxDia();

    /// <returns>System.Void</returns>
    void ValidateSizes();

    #endregion Methods
}
