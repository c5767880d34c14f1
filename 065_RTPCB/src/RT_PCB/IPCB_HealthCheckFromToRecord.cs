/*
 * A health-check record tied to one primitive and an identifier string. The base members are
 * declared again first because inherited COM interface members add no vtable slots.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_HealthCheckFromToRecord interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("359056A7-9123-4EDA-8FB6-65BCDA1717FD")]
public interface IPCB_HealthCheckFromToRecord : IPCB_HealthCheckPrimitiveRecord, IPCB_HealthCheckRecord
{
    THealthCheckId GetCheckId();
    int GetViolationsCount();
    IPCB_Primitive GetPrimitive();
    string GetIdentifier();
}
