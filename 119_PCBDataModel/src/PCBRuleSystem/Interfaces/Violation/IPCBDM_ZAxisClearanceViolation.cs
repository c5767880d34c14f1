/*
 * Declares a read-only COM view of a Z-axis clearance violation. It returns two 3D points and two
 * layers, and has no setters.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using Basic;

namespace PCBRuleSystem.Interfaces.Violation
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2B891AEE-243B-454A-8AE8-EF32FFEF09E8")]
    public interface IPCBDM_ZAxisClearanceViolation
    {
        TCoordPoint3D GetProperty_Point1();

        TCoordPoint3D GetProperty_Point2();

        /// <summary>
        /// With only getters, these values cannot be changed through this interface.
        /// </summary>
        TV7_Layer GetProperty_Layer1();

        TV7_Layer GetProperty_Layer2();
    }
}
