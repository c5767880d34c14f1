using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB;

/// <summary>
/// Interface IPCB_ViaTemplateStackData.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("41AAB001-A093-4C49-B383-F9CF04F1DEAD")]
public interface IPCB_ViaTemplateStackData
{

    #region Methods

    /// <returns>IntPtr</returns>
    nint I_ObjectAddress();

    /// <returns>System.Int32</returns>
    int GetState_Diameter();

    /// <returns>Basic.TV7_Layer</returns>
    TV7_Layer GetState_Layer();

    /// <returns>RT_PCB.TPadViaThermalReliefData</returns>
    TPadViaThermalReliefData GetState_ThermalRelief();

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_Diameter([In] int argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_Layer([In] TV7_Layer argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_ThermalRelief([In] TPadViaThermalReliefData argValue);

    #endregion Methods
}
