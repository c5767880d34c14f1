/*
 * Wraps a health-check record and yields, for each violation index, a description string and a
 * coordinate point. The point comes back through an out parameter beside a one-byte bool result.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_HealthCheckRecordRepresentation interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("F45E1133-EAA8-4D6A-940D-6FB2364C1E22")]
public interface IPCB_HealthCheckRecordRepresentation
{
    IPCB_HealthCheckRecord GetHealthCheckRecord();
    string GetViolationDescription(int argIndex);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetViolationCoordPoint(int argIndex, out TCoordPoint argCoord);
}
