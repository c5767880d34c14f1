/*
 * A record for one primitive that lists coordinate point pairs, read by count and by position
 * through GetSegment. The base members come first so the vtable layout matches.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_HealthCheckMicrosegmentsRecord interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("5D69C66E-773D-4B9F-A340-8F90BE2B021C")]
public interface IPCB_HealthCheckMicrosegmentsRecord : IPCB_HealthCheckPrimitiveRecord, IPCB_HealthCheckRecord
{
    THealthCheckId GetCheckId();
    int GetViolationsCount();
    IPCB_Primitive GetPrimitive();
    int GetCount();
    TCoordPointPair GetSegment(int argPos);
}
