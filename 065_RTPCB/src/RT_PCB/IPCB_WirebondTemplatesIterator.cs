/*
 * Declares a COM interface with two parameterless void methods, which fill its first two vtable
 * slots in declaration order.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
[GuidAttribute("FA413876-D9ED-4CAD-B90A-799BD2A2C67C")]
public interface IPCB_WirebondTemplatesIterator
{
    void DoNotUse_Next_0();
    void DoNotUse_WirebondTemplate_1();
}
