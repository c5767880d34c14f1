/*
 * A two-call factory: SetBoard takes the board as a plain IPCB_Primitive interface pointer, and
 * GetHealthCheckManager returns the manager interface.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_HealthCheckManagerFactory interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2DC55A56-B10F-4554-950F-A5820A79A88F")]
public interface IPCB_HealthCheckManagerFactory
{
    void SetBoard([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argBoard);
    IPCB_HealthCheckManager GetHealthCheckManager();
}
