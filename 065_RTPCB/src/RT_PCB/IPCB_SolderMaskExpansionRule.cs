using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_SolderMaskExpansionRule: the settings of its kind (solder mask
    /// expansion) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SolderMaskExpansionRule : IPCB_Rule, IPCB_Primitive
    {
        int GetState_Expansion();

        void SetState_Expansion(int argValue);

        int GetState_ExpansionBottom();

        void SetState_ExpansionBottom(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_FromHoleEdge();

        void SetState_FromHoleEdge([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Bottom();

        void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Top();

        void SetState_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseSeparateExpansions();

        void SetState_UseSeparateExpansions([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
