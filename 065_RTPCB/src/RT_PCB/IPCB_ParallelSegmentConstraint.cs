using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_ParallelSegmentConstraint: the settings of its kind (parallel
    /// segment constraint) that the comparison, the changes applier and the constraints manager read
    /// and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ParallelSegmentConstraint : IPCB_Rule, IPCB_Primitive
    {
        int GetState_Gap();

        void SetState_Gap(int argValue);

        TRuleLayerKind GetState_LayerKind();

        void SetState_LayerKind(TRuleLayerKind argValue);

        int GetState_Limit();

        void SetState_Limit(int argValue);
    }
}
