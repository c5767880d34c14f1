using System;
using System.Runtime.InteropServices;

namespace RT_MBA.GeneralConfiguration;

/// <summary>
/// Defines the General configurations.
/// </summary>
[Guid("50BE3FA2-E5DF-4E07-96AA-63EEB37726D6")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_PCBImportOptions {
    /// <summary>
    /// </summary>
    /// <returns> whether free 3D bodies are imported. </returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ImportFree3DBodies();

    /// <summary>
    /// </summary>
    /// <returns> whether component height limit are used. </returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ImportUseComponentHeightLimit();

    /// <summary>
    /// </summary>
    /// <returns> the value of the component height limit set in the import options. </returns>
    int GetState_ImportComponentHeightLimit();

    /// <summary>
    /// use to set the ImportFree3DBodies option parameter.
    /// </summary>
    /// <param name="argvalue"> new option value for ImportFree3DBodies </param>
    void SetState_ImportFree3DBodies([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// use to set the UseComponentHeightLimit option parameter.
    /// </summary>
    /// <param name="argvalue"> new option value for UseComponentHeightLimit </param>
    void SetState_ImportUseComponentHeightLimit([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// use to set the ImportComponentHeightLimit option parameter.
    /// </summary>
    /// <param name="argvalue"> new option value for ImportComponentHeightLimit </param>
    void SetState_ImportComponentHeightLimit(int argValue);
}
