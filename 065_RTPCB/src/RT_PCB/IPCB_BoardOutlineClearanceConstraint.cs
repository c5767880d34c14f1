using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_BoardOutlineClearanceConstraint: the settings of its kind (board
    /// outline clearance constraint) that the comparison, the changes applier and the constraints
    /// manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BoardOutlineClearanceConstraint : IPCB_Rule, IPCB_Primitive
    {
        int GetClearance(TObjectClearanceId argObjectId1, TObjectClearanceId argObjectId2);

        void SetClearance(TObjectClearanceId argObjectId1, TObjectClearanceId argObjectId2, int argValue);

        void SetState_Gap(int argValue);

        int GetState_Gap();
    }
}
