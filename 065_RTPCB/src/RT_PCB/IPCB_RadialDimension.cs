using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's radial dimension: its angle step.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RadialDimension : IPCB_Dimension, IPCB_Group, IPCB_Primitive
    {
        double GetState_AngleStep();

        void SetState_AngleStep(double argValue);
    }
}
