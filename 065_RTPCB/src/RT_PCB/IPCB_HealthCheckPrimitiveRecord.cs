/*
 * Extends the base record with the primitive involved. GetCheckId and GetViolationsCount are
 * repeated because inherited COM members contribute no slots.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_HealthCheckPrimitiveRecord interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("34CEBF7A-CF89-4C6D-A462-FA49BFBD4C77")]
public interface IPCB_HealthCheckPrimitiveRecord : IPCB_HealthCheckRecord
{
    THealthCheckId GetCheckId();
    int GetViolationsCount();
    IPCB_Primitive GetPrimitive();
}
