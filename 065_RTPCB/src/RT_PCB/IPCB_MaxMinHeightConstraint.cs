using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_MaxMinHeightConstraint: the settings of its kind (max min height
    /// constraint) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MaxMinHeightConstraint : IPCB_Rule, IPCB_Primitive
    {
        int GetState_MaxHeight();

        void SetState_MaxHeight(int argValue);

        int GetState_MinHeight();

        void SetState_MinHeight(int argValue);

        int GetState_PreferedHeight();

        void SetState_PreferedHeight(int argValue);
    }
}
