using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_RuleMaxSlopeFallingEdge: the settings of its kind (max slope falling
    /// edge) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RuleMaxSlopeFallingEdge : IPCB_Rule, IPCB_Primitive
    {
        double GetState_MaxSlope();

        void SetState_MaxSlope(double argValue);
    }
}
