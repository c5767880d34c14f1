/*
 * Declares the COM interface to a native stack object. It covers location and mode, hole size and
 * tolerances, per-layer removal flags, its top and bottom layers, and its layer stack. The
 * object's cache crosses as the same TV7_PadCache record that IPCB_StackCache reads and writes
 * with Assign and AsRecord. Slots follow declaration order.
 */
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
    [ComVisible(true)]
    [Guid("5E1CF6BD-6481-4039-86C4-5323131A9EB6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_StackObject
    {
        TV7_PadCache GetState_Cache();
        void SetState_Cache(TV7_PadCache argValue);
        TPadMode GetState_Mode();
        /// <summary>
        /// Getters and setters are interleaved here rather than paired. The order is part of the
        /// vtable layout.
        /// </summary>
        int GetState_XLocation();
        int GetState_YLocation();
        void SetState_Mode(TPadMode argMode);
        void SetState_XLocation(int argX);
        void SetState_YLocation(int argY);
        int GetState_HolePositiveTolerance();
        void SetState_HolePositiveTolerance(int argValue);
        int GetState_HoleNegativeTolerance();
        void SetState_HoleNegativeTolerance(int argValue);

        /// <summary>
        /// The template link is returned as a COM interface pointer, or null when the native
        /// pointer is null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplateLink GetState_TemplateLink();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SolderMaskExpansionFromHoleEdge();
        void SetState_SolderMaskExpansionFromHoleEdge(
            [MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetState_HoleSize();
        void SetState_HoleSize(int argValue);
        void InvalidateCache();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStack GetLayerStack();
        /// <summary>
        /// The removal flag is read and written per layer, keyed by TV7_Layer, as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPadRemoved(TV7_Layer argLayer);
        void SetState_IsPadRemoved(
            TV7_Layer argLayer,
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        void ResetCache();
        void AdjustStackObject();
        TV7_Layer GetState_TopLayer();
        TV7_Layer GetState_BottomLayer();
        TV7_Layer GetState_TopSignalLayer();
        TV7_Layer GetState_BottomSignalLayer();
        /// <summary>
        /// The layer stack is passed in as a COM interface pointer, and GetLayerStack returns one
        /// the same way.
        /// </summary>
        void SetLayerStack([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerStack argLayerStack);
    }
}
