/*
 * Declares a read-only COM view of a clearance violation. It exposes two 2D points and a flag
 * marking a hole clearance violation, and has no setters.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBRuleSystem.Interfaces.Violation
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2AC107A5-D1E8-4391-A5DC-7BCA08F97C28")]
    public interface IPCBDM_ClearanceViolation
    {
        TCoordPoint GetProperty_Point1();

        TCoordPoint GetProperty_Point2();

        /// <summary>
        /// The flag is returned as a one-byte I1 bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsHoleClearanceViolation();
    }
}
