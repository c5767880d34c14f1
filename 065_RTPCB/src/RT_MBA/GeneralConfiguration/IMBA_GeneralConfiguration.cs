using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_MBA.GeneralConfiguration;

/// <summary>
/// Defines the General configurations.
/// </summary>
[Guid("86B75FB2-2C2D-47CE-983F-0EE949AD87EA")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_GeneralConfiguration {
    /// <summary>
    /// </summary>
    /// <returns> the PCB import options of the 3D Generic environment. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_PCBImportOptions GetState_PCBImportOptions();

    /// <summary>
    /// </summary>
    /// <returns> the options manager of the 3D Generic environment. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
#pragma warning disable CA1716
    IOptionsFormDataManager GetState_OptionsFormDataManager();
#pragma warning restore CA1716

    /// <summary>
    /// </summary>
    /// The reset to defaults functionss.
    void ResetToDefaults();
}
