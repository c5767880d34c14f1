/*
 * Declares a COM-visible, IUnknown-based interface that reads and writes one allowed flag on a
 * short-circuit rule.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.DataModel;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.SafeContainer;
using RT_PCB;
using Basic;

namespace PCBRuleSystem.Interfaces.Rule
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E545C57F-8474-4165-9967-B1215F964342")]
    public interface IPCBDM_ShortCircuitRule
    {
        /// <summary>
        /// The flag travels as a one-byte I1 both ways, so native code must match that size.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAllowedFlag();
        void SetAllowedFlag([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
