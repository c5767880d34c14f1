/*
 * Declares the COM interface through which managed code drives a 3D board view. Callers hand it a
 * board, window handle, view configuration and state, then call Render. They steer the camera,
 * feed it keyboard and mouse input, and report primitives that were added, deleted or modified.
 * Other calls return coordinate conversions, rays, matrices and geometry. Every parameter carries
 * an explicit marshalling attribute, so the managed signatures match the native layout exactly.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The GUID is the interface ID used in QueryInterface. InterfaceIsIUnknown makes this a plain
    /// vtable interface with no IDispatch, so native callers reach each method by its position in
    /// the declaration order. Reordering, inserting or removing a member therefore shifts every
    /// later slot.
    /// </summary>
    [ComVisible(true)]
    [Guid("64A412C7-5987-491E-8BF4-B363CD8ACEA2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewGraphite
    {
        /// <summary>
        /// MarshalAs I1 sends this bool as one byte instead of the four-byte Win32 BOOL used by
        /// default. Every I1 bool parameter and return value below depends on the native side
        /// expecting a single byte.
        /// </summary>
        void SetBoard([MarshalAs(UnmanagedType.Interface)][In] IPCB_Board argBrd, [MarshalAs(UnmanagedType.I1)] bool argForceRebuild);
        /// <summary>
        /// nint is pointer-sized, so the window handle passes intact in both 32-bit and 64-bit
        /// processes.
        /// </summary>
        void SetWindow(nint argHandle);
        void Render();
        void AnimationUpdateStep();
        void SetViewConfiguration([MarshalAs(UnmanagedType.Interface)][In] IPCB_GM_SimpleViewConfiguration argViewConfig);
        void SetViewState([MarshalAs(UnmanagedType.Interface)][In] IPCB_GM_SimpleViewState argViewState);
        void FitView(int argx1, int argy1, int argx2, int argy2, [MarshalAs(UnmanagedType.I1)] bool argSmooth, [MarshalAs(UnmanagedType.I1)] bool argFrontSide);
        void ResetCamera(float argxisX, float argxisY, float argxisZ, float argRotation, [MarshalAs(UnmanagedType.I1)] bool argSmooth);
        /// <summary>
        /// Reads the camera back as a look-at point, a rotation quaternion in X, Y, Z, W order, and
        /// a double zoom. The one-byte bool result reports whether the values were produced.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Camera(out float argLookAtX, out float argLookAtY, out float argLookAtZ, out float argQuatX, out float argQuatY, out float argQuatZ, out float argQuatW, out double argZoom);
        /// <summary>
        /// Takes the same eight values in the same order as GetState_Camera, so a camera state read
        /// there can be passed straight back to restore it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_Camera([In] float argLookAtX, [In] float argLookAtY, [In] float argLookAtZ, [In] float argQuatX, [In] float argQuatY, [In] float argQuatZ, [In] float argQuatW, [In] double argZoom);
        float GetFOV();
        /// <summary>
        /// Takes the field of view in radians, as the parameter name states.
        /// </summary>
        void SetFOV(float argRadians);
        void MoveCamera_RotateAboutPoint([In] float argCenterX, [In] float argCenterY, [In] float argCenterZ, [In] float argQuatX, [In] float argQuatY, [In] float argQuatZ, [In] float argQuatW, [MarshalAs(UnmanagedType.I1)] bool argInWorldSpace);
        void MoveCamera_Pan([In] float argTX, [In] float argTY, [In] float argTZ, [MarshalAs(UnmanagedType.I1)] bool argInWorldSpace);
        void FoldUnfold([MarshalAs(UnmanagedType.Interface)][In] IFoldBasicOnlineRules argFoldBasicOnlineRules);
        /// <summary>
        /// Coord_ClientToPCB and Coord_PCBToClient have the same shape, two ints in and two ints
        /// returned through out parameters, so they can be called as a pair for a round trip.
        /// </summary>
        void Coord_ClientToPCB([In] int argx, [In] int argy, out int argPX, out int argPY);
        void Coord_PCBToClient([In] int argx, [In] int argy, out int argPX, out int argPY);
        float UnitsPerPixel(float argWorldX, float argWorldY, float argWorldZ);
        void GetViewPt(out int argPX, out int argPY, out int argPZ);
        void HandleKeyDown(uint argKeyCode);
        void HandleKeyUp(uint argKeyCode);
        /// <summary>
        /// All five click methods take the same button, shift state and x, y arguments, so one
        /// input handler can forward any of them unchanged.
        /// </summary>
        void ClickProcess(TMouseBtn argBtn, rt_basic.TShiftState argShift, int argx, int argy);
        void ClickProcess_Double(TMouseBtn argBtn, rt_basic.TShiftState argShift, int argx, int argy);
        void ClickAndHoldProcess_Begin(TMouseBtn argBtn, rt_basic.TShiftState argShift, int argx, int argy);
        void ClickAndHoldProcess_Continue(TMouseBtn argBtn, rt_basic.TShiftState argShift, int argx, int argy);
        void ClickAndHoldProcess_End(TMouseBtn argBtn, rt_basic.TShiftState argShift, int argx, int argy);
        void MouseMoveProcess(rt_basic.TShiftState argShift, int argx, int argy);
        /// <summary>
        /// Each Notify_ and Dynamic_ method takes a single primitive, marshalled as a COM interface
        /// pointer.
        /// </summary>
        void Notify_AddPrimitive([MarshalAs(UnmanagedType.Interface)][In] IPCB_Primitive argPrimitive);
        void Notify_DeletePrimitive([MarshalAs(UnmanagedType.Interface)][In] IPCB_Primitive argPrimitive);
        void Notify_ModifyPrimitive([MarshalAs(UnmanagedType.Interface)][In] IPCB_Primitive argPrimitive);
        void Dynamic_AddPrimitive([MarshalAs(UnmanagedType.Interface)][In] IPCB_Primitive argPrimitive);
        void Dynamic_DeletePrimitive([MarshalAs(UnmanagedType.Interface)][In] IPCB_Primitive argPrimitive);
        void Dynamic_ModifyPrimitive([MarshalAs(UnmanagedType.Interface)][In] IPCB_Primitive argPrimitive);
        /// <summary>
        /// These take a plain object marshalled as an interface pointer, so the signature does not
        /// restrict which COM object is passed.
        /// </summary>
        void Notify_AddGraphicalObject([MarshalAs(UnmanagedType.Interface)][In] object argGraphicalObject);
        void Notify_DeleteGraphicalObject([MarshalAs(UnmanagedType.Interface)][In] object argGraphicalObject);
        void Notify_ModifyGraphicalObject([MarshalAs(UnmanagedType.Interface)][In] object argGraphicalObject);
        void GraphicallyInvalidate([MarshalAs(UnmanagedType.Interface)][In] IPCB_Primitive argPrimitive);
        void SetCursorPos(int argx, int argy, int argz);
        void SetCursorState(TCursorMode argMode, TCursorColor argColor, THotSpotKind argHotSpot);
        /// <summary>
        /// Returns the ray's start point and direction as TCoordPoint3D values. The same two values
        /// are the inputs of GetAllObjectsAlongRay, so a client point can be turned into a list of
        /// hit objects.
        /// </summary>
        void GetState_CameraRayFromClient([In] int argClientX, [In] int argClientY, out TCoordPoint3D argRayStart, out TCoordPoint3D argRayDir);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_PrimitiveList GetAllObjectsAlongRay(TCoordPoint3D argRayStart, TCoordPoint3D argRayDir);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometryMaker GetGeometryMaker();
        float CoordsPerPixelsFor3DNav();
        /// <summary>
        /// The camera mode argument is a T3DShowCameraMode value.
        /// </summary>
        void SetGroup([MarshalAs(UnmanagedType.Interface)][In] IPCB_Board argBrd, [MarshalAs(UnmanagedType.Interface)][In] IPCB_Group argGroup, T3DShowCameraMode argCameraMode);
        void GetDepthRange(out float argRangeX, out float argRangeY);
        void GetView(out TMatrixData argViewData);
        void GetProjection(out TMatrixData argProjData);
        void SetSectionViewState(float argX, float argY, float argZ, float argA);
        void SetSectionViewPosition(float argx, float argy, float argz);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPointClipped([In] TCoordPoint3D argPoint);
        void SetHighlightNet([MarshalAs(UnmanagedType.Interface)][In] IPCB_Net argNet);
        /// <summary>
        /// Returns the TMatrixData struct by value instead of through an out parameter like GetView
        /// and GetProjection.
        /// </summary>
        TMatrixData GetMeshFlexedTransform([MarshalAs(UnmanagedType.Interface)][In] IPCB_Primitive argPrim);
        /// <summary>
        /// The bitmap arrives as a pointer-sized handle, together with the requested resolution and
        /// a one-byte transparency flag.
        /// </summary>
        void RenderToBitmap(nint argbmp, [In] int argResX, [In] int argResY, [MarshalAs(UnmanagedType.I1)][In] bool argTransparent);
        void SetLiveRoutingParams([MarshalAs(UnmanagedType.I1)] bool argEnabled, [MarshalAs(UnmanagedType.Interface)][In] IPCB_Net argTargetNet, int argTargetClearance, Basic.TV7_Layer argTargetLayer, [MarshalAs(UnmanagedType.Interface)][In] RT_SafeInterfaceList.ISafeInterfaceList argIgnoreNets, TObjectId argRoutingObjectID);
        void SetLiveRoutingState(int argRoutingWidth, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argRoutePrim);
        void SetGroupWorkspaceClearColors([In] uint argBeginColor, [In] uint argEndColor);
        /// <summary>
        /// Looks up geometry by a uint ID and returns it as an untyped COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetPrimitiveGeometry(uint argUID);
    }
}
