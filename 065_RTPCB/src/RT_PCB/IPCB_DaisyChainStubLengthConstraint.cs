using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_DaisyChainStubLengthConstraint: the settings of its kind (daisy
    /// chain stub length constraint) that the comparison, the changes applier and the constraints
    /// manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_DaisyChainStubLengthConstraint : IPCB_Rule, IPCB_Primitive
    {
        int GetState_Limit();

        void SetState_Limit(int argValue);
    }
}
