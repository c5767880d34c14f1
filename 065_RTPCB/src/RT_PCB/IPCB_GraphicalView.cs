/*
 * Declares the COM interface of a native board view that can be 2D or 3D. Managed code drives it
 * by reading and writing camera state, viewport and window sizes, folding rate and view mode, and
 * by rendering to a native handle. Camera state is split across calls: look-at point, rotation
 * quaternion and zoom in one pair, and up vector and field of view in others. Most members return
 * a one-byte bool next to their out parameters. Binding is by vtable position, so inserting a
 * member shifts every later slot.
 */
using System;
using rt_basic;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("15D704A6-98D5-4444-A846-A2286FE421C5")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GraphicalView
    {
        float GetState_AspectRatio();

        /// <summary>
        /// The rotation arrives as a quaternion in X, Y, Z, W order, so an identity rotation reads
        /// 0, 0, 0, 1. Zoom is a double while the other components are floats.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Camera(out float argLookAtX, out float argLookAtY, out float argLookAtZ, out float argQuatX,
                             out float argQuatY, out float argQuatZ, out float argQuatW, out double argZoom);

        /// <summary>
        /// Takes the same eight values in the same order as GetState_Camera, so values read there
        /// can be passed back unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_Camera([In] float argLookAtX, [In] float argLookAtY, [In] float argLookAtZ, [In] float argQuatX,
                             [In] float argQuatY, [In] float argQuatZ, [In] float argQuatW, [In] double argZoom);

        /// <summary>
        /// Gives no rotation but adds integer width and height, and takes argBoardFlipped as an
        /// input.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetExtents_Camera(out float argLookAtX, out float argLookAtY, out float argLookAtZ, out double argZoom,
                               out int argWidth, out int argHeight, [In, MarshalAs(UnmanagedType.I1)] bool argBoardFlipped);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ViewPortMils(out int argWidth, out int argHeight);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_ViewPortMils([In] int argWidth, [In] int argHeight);

        /// <summary>
        /// argDC is a native handle passed through as an IntPtr. The destination and source TRect
        /// values are passed by value.
        /// </summary>
        void RenderToDC(IntPtr argDC, [In] int argResX, [In] int argResY, [In] TRect argDestRect, [In] TRect argSrcRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Is3D();

        void SetIs3D([MarshalAs(UnmanagedType.I1)] bool argValue);

        void ZoomBoard();

        /// <summary>
        /// The folding rate can be set directly or through SetState_FoldingRateWithAnimation
        /// further down; both take a float.
        /// </summary>
        void SetState_FoldingRate(float argValue);

        float GetState_FoldingRate();

        TPCBViewMode GetState_ViewMode();

        void SetState_ViewMode(TPCBViewMode argValue);

        /// <summary>
        /// InRoutingProcess, HasPausedProcess and HasRunningProcess are separate one-byte queries.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InRoutingProcess();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPausedProcess();

        void SetState_FoldingRateWithAnimation(float argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasRunningProcess();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CameraUpVector(out float argUpX, out float argUpY, out float argUpZ);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_CameraUpVector([In] float argUpX, [In] float argUpY, [In] float argUpZ);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CameraFov(out float argFov);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_CameraFov([In] float argFov);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_WindowSize(out int argWidth, out int argHeight);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_TemporaryWindow(int argWidth, int argHeight);

        void CloseState_TemporaryWindow();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetExtents_CameraIncludeComponents(out float argLookAtX, out float argLookAtY, out float argLookAtZ,
                                                out double argZoom, out int argWidth, out int argHeight,
                                                [In, MarshalAs(UnmanagedType.I1)] bool argBoardFlipped);

        void RenderToDCTransparent(IntPtr argDC, [In] int argResX, [In] int argResY, [In] TRect argDestRect,
                                   [In] TRect argSrcRect, [In, MarshalAs(UnmanagedType.I1)] bool argTransparent);

        /// <summary>
        /// ClientToPCBLocation and PCBLocationToClient share one signature of two ints in and two
        /// out, so swapping them compiles silently.
        /// </summary>
        void ClientToPCBLocation([In] int argx, [In] int argy, out int argPX, out int argPY);

        void PCBLocationToClient([In] int argx, [In] int argy, out int argPX, out int argPY);

        /// <summary>
        /// The flag spelled argllLayers is matched by position, so renaming it changes nothing on
        /// the native side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetExtents_CameraIncludeComponentsExt(out float argLookAtX, out float argLookAtY, out float argLookAtZ, out double argZoom, out int argWidth, out int argHeight,
            [In, MarshalAs(UnmanagedType.I1)] bool argBoardFlipped,
            [In, MarshalAs(UnmanagedType.I1)] bool argllLayers,
            [In, MarshalAs(UnmanagedType.I1)] bool argSelectedObjects);

        /// <summary>
        /// Returns a look-at point plus integer X, Y and Z sizes in place of zoom, width and
        /// height, and takes no board-flipped flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetExtents_CameraIncludeComponents3dBox(out float argLookAtX, out float argLookAtY, out float argLookAtZ, out int argXSize, out int argYSize, out int argZSize,
            [In, MarshalAs(UnmanagedType.I1)] bool argllLayers,
            [In, MarshalAs(UnmanagedType.I1)] bool argSelectedObjects);
     }
}
