using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's linear dimension: its angle.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LinearDimension : IPCB_Dimension, IPCB_Group, IPCB_Primitive
    {
        double GetState_Angle();

        void SetState_Angle(double argValue);
    }
}
