/*
 * Declares the health-check manager: it registers IPCB_HealthCheckManagerObserver callbacks, runs
 * checks by scope or by a single check id with a canceler, and hands out the checks storage and
 * per-check type traits.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_HealthCheckManager interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("F8D1E748-BFA6-400B-B455-E547277A00C1")]
public interface IPCB_HealthCheckManager : IPCB_HealthCheckManagerObservable
{
    void AddObserver([In, MarshalAs(UnmanagedType.Interface)] IPCB_HealthCheckManagerObserver argHealthCheckManagerObserver);
    void RemoveObserver([In, MarshalAs(UnmanagedType.Interface)] IPCB_HealthCheckManagerObserver argHealthCheckManagerObserver);
    /// <summary>
    /// The two CheckObjects overloads take separate, consecutive slots. COM binds them by position,
    /// so their order matters even though .NET tells them apart by parameter type.
    /// </summary>
    void CheckObjects(THealthCheckScope argHealthCheckScope, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Canceler argCanceler);
    void CheckObjects(THealthCheckId argHealthCheckId, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Canceler argCanceler);
    void ResendLastResults(THealthCheckId argHealthCheckId);
    IPCB_HealthChecksStorage GetHealthChecksStorage();
    IPCB_HealthCheckTypeTrait GetHealthCheckTypeTrait(THealthCheckId argHealthCheckId);
}
