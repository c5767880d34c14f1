/*
 * A health-check record holding a list of font names, read by count and position, alongside the
 * check id and violation count that each record interface here declares first.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_HealthCheckAbsentTTFontsRecord interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D17E7A44-2654-4D95-9988-D7A4DD68DAF4")]
public interface IPCB_HealthCheckAbsentTTFontsRecord : IPCB_HealthCheckRecord
{
    THealthCheckId GetCheckId();
    int GetViolationsCount();
    int GetCount();
    string GetFontName(int argPos);
}
