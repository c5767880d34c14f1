using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_EmbeddedMemory {
  /// <summary>
  /// IEmbeddedMemory Interface
  /// </summary>
  [ComVisible(true)]
  [Guid("C91AE40E-DED2-4784-9777-0DEEF3861DD8")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IEmbeddedMemory {
    /// method GetName
    /// <summary>
    /// Returns name of the entry.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();

    /// method GetMemType
    /// <summary>
    /// Returns actual memory type.  If unknown will use first chip/net type. 
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMemType();

    /// method GetMemConfig
    /// <summary>
    /// Returns memory configurations for this component - supports expression evaluation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMemConfig();

    /// method GetMemConfigCount
    /// <summary>
    /// Returns number of memory configurations for this component
    /// </summary>
    int GetMemConfigCount();

    /// method GetIndexedMemConfig
    /// <summary>
    /// Returns a memory configuration item at index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIndexedMemConfig(int argnIndex, [MarshalAs(UnmanagedType.BStr)] ref string argName, ref long argnAddress, ref long argValue, ref long argSize);

    /// method GetMatchedPhysicalMemName
    /// <summary>
    /// Returns name of the matched Physical memory.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMatchedPhysicalMemName();

    /// method GetInterrupts
    /// <summary>
    /// Get interrupts for the peripheral
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    rt_basic.IInterruptManager GetInterrupts();

    /// method GetIsExternal
    /// <summary>
    /// Returns IsExternal - on a flash type, says whether it is internal or external.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsExternal();

    /// <summary>
    /// Returns 64-bit long, so addresses above the 32-bit range fit without truncation.
    /// </summary>
    long GetAddressAsInt();
    
    /// <summary>
    /// 64-bit size; start plus size can still overflow for a region ending at the very top of the
    /// long range.
    /// </summary>
    long GetSizeAsInt();

    /// method GetHexFileName
    /// <summary>
    /// Compute the filename for a Hex file embedded loader
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHexFileName([In, MarshalAs(UnmanagedType.Interface)]IProject argEmbeddedProject);

  }
}
