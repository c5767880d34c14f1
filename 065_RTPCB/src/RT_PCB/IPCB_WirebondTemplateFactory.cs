/*
 * Creates wirebond objects over COM: a wire loop builder for a chosen wirebond standard, and a
 * named template assembled from start and end connect styles and an existing wire loop.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace RT_PCB;

[ComVisible(true)]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
[GuidAttribute("62F4F524-25BC-4F5E-882E-557F81069BB1")]
public interface IPCB_WirebondTemplateFactory
{
  [return: MarshalAs(UnmanagedType.Interface)]
  IPCB_WireLoopBuilder CreateWireLoopBuilder(
    TWirebondStandard argWirebondStandard);

  [return: MarshalAs(UnmanagedType.Interface)]
  IPCB_WirebondTemplate CreateTemplate(
    [In]string argName,
    TWirebondConnectStyle argStartStyle,
    TWirebondConnectStyle argEndStyle,
    [In][MarshalAs(UnmanagedType.Interface)] IPCB_WireLoop argWireLoop);
}
