/*
 * Declares a minimal IUnknown COM contract for a pourable polygon, exposing its UID and a get/set
 * pair for an int arc approximation.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GenericObject;

namespace PCBDataModel.Interfaces.PourablePolygon;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("3F2059E2-B0E7-447D-9026-E03B24A90F9D")]
public interface IPCBDM_PourablePolygon : IPCBDM_Object
{
    IntPtr UID();
    int GetProperty_ArcApproximation();
    void SetProperty_ArcApproximation([In] int argValue);
}
