/*
 * Declares a COM-visible wire-bond violation with getter/setter pairs. These cover its kind, the
 * measured length, the closest distance and two 3D points locating the violation.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBRuleSystem.Interfaces.Violation
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("ACB1F1DC-D607-4DF1-B6D4-3AF13D326F90")]
    public interface IPCBDM_WirebondViolation
    {
        TViolationKind GetProperty_Kind();
        void SetProperty_Kind(TViolationKind argKind);

        int GetProperty_ActualLength();
        void SetProperty_ActualLength(int argLength);

        int GetProperty_ActualClosestDistance();
        void SetProperty_ActualClosestDistance(int argLength);

        /// <summary>
        /// The 3D point setters take the struct by value and mark it In, so data flows only into
        /// the implementation.
        /// </summary>
        TCoordPoint3D GetProperty_ViolationPt3D1();
        void SetProperty_ViolationPt3D1([In] TCoordPoint3D argValue);

        TCoordPoint3D GetProperty_ViolationPt3D2();
        void SetProperty_ViolationPt3D2([In] TCoordPoint3D argValue);
    }
}
