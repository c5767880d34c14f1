/*
 * Declares a COM interface with one getter/setter pair for SubPolyIndex. The value is a signed int
 * passed by value, and no range is stated.
 */
namespace PCBInterfaces;

// Namespace path: PCBInterfaces.IPCB_Region_SaveLoadParameters
// GUID: 4EC16B5A-5BE0-4E02-A26D-2976890F8E7C
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("4EC16B5A-5BE0-4E02-A26D-2976890F8E7C")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_Region_SaveLoadParameters
{
    int GetState_SubPolyIndex();
    void SetState_SubPolyIndex([System.Runtime.InteropServices.In] int argValue);
}
