using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_PasteMaskExpansionRule: the settings of its kind (paste mask
    /// expansion) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PasteMaskExpansionRule : IPCB_Rule, IPCB_Primitive
    {
        int GetState_Expansion();

        void SetState_Expansion(int argValue);

        double GetState_Percent();

        void SetState_Percent(double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UsePaste();

        void SetState_UsePaste([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UsePercent();

        void SetState_UsePercent([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_THPadUseTopPaste();
        void SetState_THPadUseTopPaste([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_THPadUseBottomPaste();
        void SetState_THPadUseBottomPaste([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
