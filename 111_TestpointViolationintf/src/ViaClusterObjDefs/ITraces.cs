/*
 * Declares a COM-visible group of interactive traces read by index through GetCount and GetTrace,
 * with a leader trace, per-index via offsets and the required gap between two given traces.
 */
using System.Runtime.InteropServices;

namespace ViaClusterObjDefs;

[ComVisible(true)]
[Guid("E563A112-C0C0-434E-95B9-E79FB5B0215F")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ITraces
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IInteractiveTrace GetLeaderTrace();
    int GetRequiredGap([In][MarshalAs(UnmanagedType.Interface)] IInteractiveTrace argTrace1, [In][MarshalAs(UnmanagedType.Interface)] IInteractiveTrace argTrace2);
    int GetViaOffset(int argIdx);
    int GetCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IInteractiveTrace GetTrace(int argIdx);
}
