/*
 * Declares a life-cycle state with far more setters than getters. Description and stage GUID can
 * be written but not read back through this interface, while index, definition GUID and both
 * colors can.
 */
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
        /// <summary>
        /// The three state flags marshal as one-byte booleans, so native code must read and write a
        /// single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsInitialState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsApplicable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsVisible();
        /// <summary>
        /// Text color and color are separate strings, each with its own getter and setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTextColor();
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetHRID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetTextColor([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The index is a plain int, with no range enforced by anything declared here.
        /// </summary>
        void SetIndex([In] int argValue);
        void SetStageGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetDefinitionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetIsInitialState([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetColor([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetIsVisible([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetIsApplicable([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        // Set by the part search plug-in (068) when it makes the host object from the vault service's.
        void SetCreatedByGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetCreatedByName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// GetIndex and GetDefinitionGUID sit after the setters, and since the vtable follows
        /// declared order they must stay there.
        /// </summary>
        int GetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefinitionGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetColor();
    }
}
