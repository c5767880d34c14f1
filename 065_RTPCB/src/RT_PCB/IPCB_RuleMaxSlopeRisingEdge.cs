using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_RuleMaxSlopeRisingEdge: the settings of its kind (max slope rising
    /// edge) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RuleMaxSlopeRisingEdge : IPCB_Rule, IPCB_Primitive
    {
        double GetState_MaxSlope();

        void SetState_MaxSlope(double argValue);
    }
}
