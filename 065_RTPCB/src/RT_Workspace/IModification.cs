/*
 * Declares the COM slots of one modification: read access to its documents, status, kind and
 * report text, and setters for its status and used flag. The three properties come first as
 * get-only accessor slots, so their position in the vtable matters as much as that of the methods.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IModification.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModification
    {
        /// <summary>
        /// Without MarshalAs this string still crosses as a BSTR, the default for strings in COM
        /// interfaces.
        /// </summary>
        string ErrorMessage { get; }
        IDocument TargetDocument { get; }
        IDocument RealTargetDocument { get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ReportString();
        // What the change manager (164) reads and sets on each modification (IModification2 declares them too).
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument GetOwnerDocument();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument GetTargetDocument();
        TModificationStatus GetStatus();
        void SetStatus(TModificationStatus argValue);
        TModificationKind GetModificationKind();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetEnabled();
        void SetUsed([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ECO_Action(TECO_Mode argMode);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDMObject GetState_CrossProbeObject1();
    }
}
