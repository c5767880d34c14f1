using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_SMDToPlaneConstraint: the settings of its kind (smdto plane
    /// constraint) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SMDToPlaneConstraint : IPCB_Rule, IPCB_Primitive
    {
        int GetState_Distance();

        void SetState_Distance(int argValue);
    }
}
