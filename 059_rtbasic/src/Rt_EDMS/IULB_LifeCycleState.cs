using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A state of a life cycle.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_LifeCycleState
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsInitialState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsApplicable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsVisible();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTextColor();
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetHRID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetTextColor([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
