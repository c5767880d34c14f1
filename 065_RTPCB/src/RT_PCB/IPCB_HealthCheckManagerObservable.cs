/*
 * Declares only observer registration, the pair of methods that IPCB_HealthCheckManager inherits
 * and repeats as its own first two slots. Observers are passed as interface pointers.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_HealthCheckManagerObservable interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("C9697451-B720-453B-8934-B3A23AB87874")]
public interface IPCB_HealthCheckManagerObservable
{
    void AddObserver([In, MarshalAs(UnmanagedType.Interface)] IPCB_HealthCheckManagerObserver argHealthCheckManagerObserver);
    void RemoveObserver([In, MarshalAs(UnmanagedType.Interface)] IPCB_HealthCheckManagerObserver argHealthCheckManagerObserver);
}
