/*
 * Declares a COM interface with one setter, SetDissolved, taking a one-byte bool. It has no
 * getter, so the value cannot be read back through this interface.
 */
namespace PCBInterfaces;

// Namespace path: PCBInterfaces.IPCB_ReuseBlock_SaveLoadParameters
// GUID: CAFA60D0-6123-48B4-9E75-967EC4D05908
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("CAFA60D0-6123-48B4-9E75-967EC4D05908")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ReuseBlock_SaveLoadParameters
{
    void SetDissolved([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
}
