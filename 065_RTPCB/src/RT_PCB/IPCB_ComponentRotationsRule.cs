using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_ComponentRotationsRule: the settings of its kind (component
    /// rotations) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ComponentRotationsRule : IPCB_Rule, IPCB_Primitive
    {
        int GetState_AllowedRotations();

        void SetState_AllowedRotations(int argValue);
    }
}
