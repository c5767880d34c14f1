/*
 * The root record whose two members each record interface here repeats first: the check that
 * produced it and its violation count.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_HealthCheckRecord interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("76988B3D-304C-4312-813D-0677BA213349")]
public interface IPCB_HealthCheckRecord
{
    THealthCheckId GetCheckId();
    int GetViolationsCount();
}
