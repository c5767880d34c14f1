/*
 * Declares a via span's state as GetState_ and SetState_ accessor pairs over COM: its id, owning
 * stack id, custom and automatic names, span type, symmetry flag, and start and stop layer ids.
 */
using System.Runtime.InteropServices;

namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Ids are braced GUID strings; a via span belongs to one stack and runs from its start layer
    /// to its stop layer.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkViaSpan
    {
        /// <summary>
        /// The id is the only state with a getter and no setter, so it cannot be changed through
        /// this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Id();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_StackId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CustomName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AutoName();
        /// <summary>
        /// The span type is a TLsmSdkViaSpanType value, passed without a MarshalAs attribute in
        /// both directions.
        /// </summary>
        TLsmSdkViaSpanType GetState_Type();
        /// <summary>
        /// IsSymmetric crosses as a one-byte I1 value in both its getter and its setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSymmetric();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_StartLayerId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_StopLayerId();
        void SetState_StackId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_CustomName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_AutoName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_Type([In] TLsmSdkViaSpanType argValue);
        void SetState_IsSymmetric([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_StartLayerId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_StopLayerId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
