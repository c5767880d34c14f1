using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_MinimumSolderMaskSliverRule: the settings of its kind (minimum
    /// solder mask sliver) that the comparison, the changes applier and the constraints manager read
    /// and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MinimumSolderMaskSliverRule : IPCB_Rule, IPCB_Primitive
    {
        int GetState_MinSolderMaskSliver();

        void SetState_MinSolderMaskSliver(int argValue);
    }
}
