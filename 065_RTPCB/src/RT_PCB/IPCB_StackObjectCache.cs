/*
 * Declares a smaller COM interface over a stack-object cache. It holds tenting, paste-mask and
 * internal-plane state, and only the two tenting values have TCacheState validity pairs. Its
 * members use GetState_ and SetState_ names where IPCB_StackCache uses GetProperty_ and
 * SetProperty_. Slots follow declaration order.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The Guid identifies this interface for QueryInterface.
    /// </summary>
    [ComVisible(true)]
    [Guid("749F6C82-2386-4BBA-ACDE-025BC536075E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_StackObjectCache
    {
        /// <summary>
        /// Each bool crosses as one byte through I1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTentingTop();
        void SetState_IsTentingTop([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTentingBottom();
        void SetState_IsTentingBottom([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        TCacheState GetState_IsTentingTopValid();
        void SetState_IsTentingTopValid([In] TCacheState argValue);
        TCacheState GetState_IsTentingBottomValid();
        void SetState_IsTentingBottomValid([In] TCacheState argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// InternalPlanes is a 16-bit unsigned value, the same type as Planes in IPCB_StackCache.
        /// </summary>
        ushort GetState_InternalPlanes();
        void SetState_InternalPlanes([In] ushort argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BottomPasteMaskEnabled();
        void SetState_BottomPasteMaskEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
