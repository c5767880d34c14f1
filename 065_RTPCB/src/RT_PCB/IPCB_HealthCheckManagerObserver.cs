/*
 * Declares callbacks for following a health check: start, each added record, progress as current
 * and total counts, done, and cancelled. All but OnAddRecord identify the check by its id, while
 * OnAddRecord receives the record interface.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_HealthCheckManagerObserver interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("B0D08F7B-E4D2-4450-BE88-36803947CE05")]
public interface IPCB_HealthCheckManagerObserver
{
    void OnStart(THealthCheckId argHealthCheckId);
    void OnAddRecord([In, MarshalAs(UnmanagedType.Interface)] IPCB_HealthCheckRecord argHealthCheckRecord);
    void OnReportProgress(THealthCheckId argHealthCheckId, int argCurrentCount, int argTotalCount);
    void OnDone(THealthCheckId argHealthCheckId);
    void OnCancelled(THealthCheckId argHealthCheckId);
}
