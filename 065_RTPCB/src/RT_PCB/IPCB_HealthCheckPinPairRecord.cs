/*
 * A record for one primitive with a text description. It is declared after the three base members
 * it repeats, so its slots line up with the native object.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_HealthCheckPinPairRecord interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("B8E51E4F-64DD-4FE5-BDE2-864A634986D6")]
public interface IPCB_HealthCheckPinPairRecord : IPCB_HealthCheckPrimitiveRecord, IPCB_HealthCheckRecord
{
    THealthCheckId GetCheckId();
    int GetViolationsCount();
    IPCB_Primitive GetPrimitive();
    string GetDescription();
}
