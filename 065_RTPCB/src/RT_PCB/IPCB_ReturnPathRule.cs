using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_ReturnPathRule: the settings of its kind (return path) that the
    /// comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ReturnPathRule : IPCB_Rule, IPCB_Primitive
    {
        int GetState_GapLimit();

        void SetState_GapLimit(int argValue);

        string GetState_ImpedanceProfileId();

        void SetState_ImpedanceProfileId(string argValue);

        int GetState_MaxStitchViaDistance();

        void SetState_MaxStitchViaDistance(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MaxStitchViaDistanceEnabled();

        void SetState_MaxStitchViaDistanceEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        string GetState_ReferenceNet();

        void SetState_ReferenceNet(string argValue);

        TReferenceNetKind GetState_ReferenceNetKind();

        void SetState_ReferenceNetKind(TReferenceNetKind argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseAntiPads();

        void SetState_UseAntiPads([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
