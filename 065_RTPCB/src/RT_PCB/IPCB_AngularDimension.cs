using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's angular dimension: its radius and sector.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_AngularDimension : IPCB_Dimension, IPCB_Group, IPCB_Primitive
    {
        int GetState_Radius();

        void SetState_Radius(int argValue);

        int GetState_Sector();

        void SetState_Sector(int argValue);
    }
}
