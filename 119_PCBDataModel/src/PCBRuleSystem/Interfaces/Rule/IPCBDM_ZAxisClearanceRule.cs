/*
 * Declares a COM-visible, IUnknown-based interface that gets and sets a single integer clearance
 * value for a Z-axis clearance rule.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBRuleSystem.Interfaces.Rule
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C3B77F55-9400-4F23-AA4D-0EF754C786B8")]
    public interface IPCBDM_ZAxisClearanceRule
    {
        int GetClearance();
        void SetClearance(int argValue);
    }
}
