using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_MinimumAnnularRing: the settings of its kind (minimum annular ring)
    /// that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MinimumAnnularRing : IPCB_Rule, IPCB_Primitive
    {
        int GetState_Minimum();

        void SetState_Minimum(int argValue);
    }
}
