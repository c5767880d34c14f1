using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// One change of a revision's life-cycle state, with its note and date.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_LifeCycleStateChange
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNote();
        double GetLastModifiedDate();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemRevisionGUID();
        void SetItemRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetStateTransitionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetStateAfterGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetNote([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>The life cycle state the revision is in after the change.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStateAfterGUID();
    }
}
