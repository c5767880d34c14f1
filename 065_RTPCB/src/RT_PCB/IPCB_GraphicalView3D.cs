/*
 * Declares a COM interface with a single parameterless void method, bound by vtable position.
 */
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_PCB
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("E77C4CA6-D5CB-4B6D-9105-A450DE2C0BCB")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GraphicalView3D
    {
        void DoNotUse_ClientToRay_0();
    }
}
