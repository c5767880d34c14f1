/*
 * Declares two IUnknown-based COM interfaces through which managed code calls a PCB graphical view
 * object that lives across a COM boundary. IPCBView holds conversions between client and board
 * positions. IPCBGraphicalViewInterface2 combines it with IPCBGraphicalViewInterface and adds
 * cursor, layer, zoom, camera, redraw and notification calls. In both interfaces the declaration
 * order is the vtable order, and callers bind by slot position rather than by name. The DoNotUse_
 * members fill slots so that later methods stay at their positions. Marshalling attributes on
 * parameters and returns set how bools, strings and interface pointers cross the boundary.
 */
using RT_Handle_Typedef = System.IntPtr;
using System;
using System.Runtime.InteropServices;
using rt_basic;
using Basic;
using RT_PCB;
using GraphicalEditInterface;
using GraphicalViewConfigurationInterface;

namespace GraphicalInterface
{
    #region IPCBView

    /// <summary>
    /// The Guid is the IID that QueryInterface matches. InterfaceIsIUnknown means no IDispatch
    /// methods come first, so the first declared method takes the first slot after the three
    /// IUnknown methods.
    /// </summary>
    [ComVisible(true)]
    [Guid("1FAA0910-C379-4628-9ABB-DA2DAB8F7A10")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBView
    {
        /// <summary>
        /// This placeholder exists only to occupy a vtable slot so that the named methods below
        /// keep their positions. A call to it runs whatever the implementing object has in that
        /// slot.
        /// </summary>
        void DoNotUse_AddGraphicalObject_0();
        void DoNotUse_RemoveGraphicalObject_1();
        void DoNotUse_UpdateGraphicalObject_2();
        void DoNotUse_BeginGraphicalObjectUpdate_3();
        void DoNotUse_EndGraphicalObjectUpdate_4();
        /// <summary>
        /// The two inputs are one-way ([In]) client coordinates, and the two results come back
        /// through out parameters. An implementer must assign argPX and argPY before returning.
        /// </summary>
        void ClientToPCBLocation([In] int argX,[In]  int argY, out int argPX, out int argPY);
        void DoNotUse_GetState_ViewState_6();
        void DoNotUse_SetState_ViewState_7();
        /// <summary>
        /// This method must stay ninth, after the two state placeholders, so that its slot matches
        /// the implementing object's layout.
        /// </summary>
        void PCBLocationToClient([In] int argX, [In] int argY, out int argPX, out int argPY);
    }
    #endregion

    #region IPCBGraphicalViewInterface2
    /// <summary>
    /// COM interop does not merge base interface methods into a derived interface's vtable. This
    /// interface therefore repeats IPCBView's nine members first, in the same order, before its
    /// own. Removing or reordering them shifts every later slot.
    /// </summary>
    [ComVisible(true)]
    [Guid("44D7C268-5D46-4C9D-BB43-7577A7ADD9CD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBGraphicalViewInterface2 : IPCBGraphicalViewInterface,IPCBView
    {
        /// <summary>
        /// These repeated placeholders hide the IPCBView members of the same name. A call through
        /// an IPCBGraphicalViewInterface2 reference uses this interface's own slots.
        /// </summary>
        void DoNotUse_AddGraphicalObject_0();
        void DoNotUse_RemoveGraphicalObject_1();
        void DoNotUse_UpdateGraphicalObject_2();
        void DoNotUse_BeginGraphicalObjectUpdate_3();
        void DoNotUse_EndGraphicalObjectUpdate_4();
        /// <summary>
        /// `new` hides IPCBView.ClientToPCBLocation, so a call made through this interface type
        /// goes to the copy in this interface's vtable, at the same position IPCBView uses.
        /// </summary>
        new void ClientToPCBLocation([In] int argX,[In]  int argY, out int argPX, out int argPY);
        void DoNotUse_GetState_ViewState_6();
        void DoNotUse_SetState_ViewState_7();
        new void PCBLocationToClient([In] int argX, [In] int argY, out int argPX, out int argPY);
        /// <summary>
        /// The handle comes back as an untyped pointer-sized IntPtr. The signature carries no
        /// lifetime or ownership information.
        /// </summary>
        IntPtr GetState_WindowHandle();
        /// <summary>
        /// An Interface-marshalled object return arrives as a COM pointer wrapped by the runtime.
        /// Callers cast it to whatever interface they need, which triggers a QueryInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetDXState();
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetSceneManager();
        void SetFocusTo_GraphicalView();
        System.IntPtr GraphicalViewForm_Handle();
        /// <summary>
        /// Bool parameters here and throughout this interface are marshalled as one byte (I1)
        /// rather than the default four-byte Win32 BOOL. The implementation must read and write a
        /// one-byte boolean for the values to agree.
        /// </summary>
        void GraphicalVIewForm_SetIgnoreWhatsThis([MarshalAs(UnmanagedType.I1)]bool argNewValue);
        /// <summary>
        /// TRect is returned by value, so its field layout must match the implementation's
        /// rectangle type exactly.
        /// </summary>
        rt_basic.TRect GraphicalViewForm_ClientRect();
        /// <summary>
        /// TPoint is passed and returned by value in both screen and client conversions, so its
        /// layout must match the other side exactly.
        /// </summary>
        Basic.TPoint GraphicalViewForm_ClientToScreen(Basic.TPoint argPoint);
        Basic.TPoint GraphicalViewForm_ScreenToClient(Basic.TPoint argPoint);
        int GraphicalViewForm_ClientWidth();
        int GraphicalViewForm_ClientHeight();
        void SetState_Cursor(int argX,int argY);
        /// <summary>
        /// Both arguments are ref: the caller passes initialised variables and reads the cursor
        /// position from them after the call. The setter above takes plain values instead.
        /// </summary>
        void GetState_Cursor(ref int argX,ref int argY);
        void ReGridCursor();
        int GetState_CursorX();
        int GetState_CursorY();
        /// <summary>
        /// This placeholder keeps the following cursor and display-context methods at their slots.
        /// </summary>
        void DoNotUse_CursorHotSpotKind_16();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckDisplayContext();
        void ClearDisplayContext();
        void ZoomPan();
        void SetCursorPosition(int argX,int argY);
        void AngularScroll(int argJumpX, int argJumpY);
        void DisplayCursorOnStatusLine();
        void CycleSingleLayerMode();
        void UpdateHUD();
        void UpdateStatusBarWithCursorHitObject([MarshalAs(UnmanagedType.I1)]bool argForceUpdate);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LayerIsVisible(TV7_Layer argLayer);
        void SetState_LayerIsVisible(TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)]bool argVisible);
        TV7_Layer GetState_CurrentLayer();
        void SetState_CurrentLayer(TV7_Layer argLayer);
        TV7_Layer GetState_CurrentRoutingLayer();
        void SetState_CurrentRoutingLayer(TV7_Layer argLayer);
        void NextLayer();
        void PrevLayer();
        void SetCursorFromScreenCursor();
        /// <summary>
        /// This overload takes the layer filter as an IPCB_LayerSet interface pointer. The functor
        /// argument is passed one-way and is marshalled as a COM interface, so its implementation
        /// must be callable over COM.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Primitive GetObjectAtXYAskUserIfAmbiguous(int argHitX, int argHity, RT_PCB.TObjectSet argObjSet, [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet, RT_PCB.TEditingAction argction, [In] [MarshalAs(UnmanagedType.Interface)] IConsiderPrimitiveFunctor argConsiderPrimitiveFunctor, [MarshalAs(UnmanagedType.I1)]bool argForceAmbiguous);
        /// <summary>
        /// This overload differs only in taking the layer filter as a TLayerPartitionSet value.
        /// Each overload occupies its own slot in declaration order, so this one sits directly
        /// after the interface-pointer version.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Primitive GetObjectAtXYAskUserIfAmbiguous(int argHitX, int argHity,RT_PCB.TObjectSet argObjSet,RT_PCB.TLayerPartitionSet argLayerSet, RT_PCB.TEditingAction argction, [In] [MarshalAs(UnmanagedType.Interface)] IConsiderPrimitiveFunctor argConsiderPrimitiveFunctor, [MarshalAs(UnmanagedType.I1)]bool argForceAmbiguous);
        /// <summary>
        /// The help topic comes back as a BSTR. The marshaller copies it into a managed string and
        /// frees the native buffer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHelpTopicAtXYAskUserIfAmbiguous(int argHitX, int argHity,RT_PCB.TObjectSet argObjSet,[MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHelpTopicAtXYNoQuestionsAsked(int argHitX, int argHity,RT_PCB.TObjectSet argObjSet,[MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);
        void DoNotUse_Intersection_RayNearBoard_39();
        /// <summary>
        /// The ray is given as a start point and a direction in TCoordPoint3D. The result is a
        /// single primitive, while the next method returns every hit as an IInterfaceList.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Primitive GetFirstObjectAlongRay(RT_PCB.TCoordPoint3D argRayStart, RT_PCB.TCoordPoint3D argRayDir, RT_PCB.TObjectSet argObjSet,[MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetAllObjectsAlongRay(RT_PCB.TCoordPoint3D argRayStart, RT_PCB.TCoordPoint3D argRayDir, RT_PCB.TObjectSet argObjSet,[MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);
        int GetState_SnappedCursorX();
        int GetState_SnappedCursorY();
        /// <summary>
        /// The primitive is passed as a COM interface pointer, and the one-byte flag selects
        /// dynamic update as well.
        /// </summary>
        void GraphicallyInvalidate([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive, [MarshalAs(UnmanagedType.I1)]bool argUpdateDynamic);
        /// <summary>
        /// Two opposite corners arrive as four ints, followed by two one-byte flags. The NoRedraw
        /// variant below takes corners only.
        /// </summary>
        void ZoomOnRect(int argx1,int argy1,int argx2,int argy2, [MarshalAs(UnmanagedType.I1)]bool argSmooth, [MarshalAs(UnmanagedType.I1)]bool argFrontSide);
        void ZoomOnRect_NoRedraw(int argLx,int argLy,int argHx,int argHy);
        void ScrollBy(int argDeltaX, int argDeltaY);
        void ZoomRedraw([MarshalAs(UnmanagedType.I1)]bool argForceRebuild, [MarshalAs(UnmanagedType.I1)]bool argRebuildColors);
        /// <summary>
        /// The object set restricts which primitives are rebuilt. The int result is whatever count
        /// the implementation reports.
        /// </summary>
        int RebuildPrims([MarshalAs(UnmanagedType.I1)]bool argRebuildColors, RT_PCB.TObjectSet argObjRestrict);
        void RebuildLayer([In] Basic.TV7_Layer argL);
        void InvalidateWindow();
        void UpdateWindow();
        void RefreshDisplay(rt_basic.TRect argRect);
        void PlotHollowLine(int argx1, int argy1, int argx2, int argy2, int argWidth);
        UInt32 SetCurrentColor(UInt32 argColor);
        void SetCurrentMode(RT_PCB.TDisplay argMode);
        RT_PCB.TDisplay GetCurrentMode();
        void PlotHollowArc(int argX,int argY,double argngle1,double argngle2,int argRadius,int argLineWidth);
        void DrawSquareHandle(int argX, int argY);
        /// <summary>
        /// Both coordinates are ref, so the method may change the caller's values in place.
        /// </summary>
        void FixXY(ref int argx1,ref int argy1);
        void SetState_LastClickedX(int argValue);
        void SetState_LastClickedY(int argValue);
        int GetState_LastClickedX();
        int GetState_LastClickedY();
        void GetRealCursorFromScreenCursor(ref int argRx, ref int argRy);
        void Miniviewer_UpdateToggleLayers();
        void PrevSignalLayer();
        void NextSignalLayer();
        void SetStateCursorAndPanIfNecessary(int argX, int argY);
        void Up10Grid();
        void Down10Grid();
        void Left10Grid();
        void Right10Grid();
        void UpGrid();
        void DownGrid();
        void LeftGrid();
        void RightGrid();
        void PlotSolidLine(int argx1, int argy1, int argx2, int argy2, int argWidth);
        void Notify_LayerTabsChanged();
        void Export_ToScreen_CurrentLayer();
        void ZoomExpand();
        void ZoomLast();
        void ProcessMouseWheelUp(rt_basic.TShiftState argShift);
        void ProcessMouseWheelDown(rt_basic.TShiftState argShift);
        void ZoomWheelContract();
        void ZoomWheelExpand();
        void ZoomMicroContract();
        void ZoomMicroExpand();
        void ZoomContract();
        /// <summary>
        /// Zoom parameters are passed as an untyped COM interface pointer, and the implementation
        /// decides which interface to query on it. The same pattern is used by ZoomSelected,
        /// ZoomFiltered and SetZoomOther.
        /// </summary>
        void ZoomWindow([In] [MarshalAs(UnmanagedType.Interface)] object argParameters);
        void ZoomAll([MarshalAs(UnmanagedType.I1)]bool argRecalculateMaxmin);
        void ZoomBoard();
        void ZoomSheet();
        void ZoomPoint();
        void ZoomSelected([In] [MarshalAs(UnmanagedType.Interface)] object argParameters);
        void ZoomFiltered([In] [MarshalAs(UnmanagedType.Interface)] object argParameters);
        void SetZoomOther([In] [MarshalAs(UnmanagedType.Interface)] object argParameters);
        void ResetCamera(float argxisX,float argxisY,float argxisZ, float argRotation);
        void Export_ToScreen_Show([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
        void PlotSolidRect(int argx1, int argy1, int argx2, int argy2);
        void PlotFocusRect(int argx1, int argy1, int argx2, int argy2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DoingRedraw();
        /// <summary>
        /// The blend value is one byte, so it ranges from 0 to 255.
        /// </summary>
        byte GetState_FilteredObjectsBlend();
        void SetState_FilteredObjectsBlend(byte argValue);
        void ChangeSingleObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Primitive GetSelectedPrimitiveAtXYOrAskUserIfAmbiguous(int argClickedX, int argClickedY);
        int ContextMenuObjectCount(RT_PCB.TObjectId argObjectId);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_PrimitiveList ContextPrimitives();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Primitive GetLastClickedObject(RT_PCB.TObjectSet argObjectSet, RT_PCB.TEditingAction argction, [In] [MarshalAs(UnmanagedType.Interface)] IConsiderPrimitiveFunctor argConsiderPrimitiveFunctor);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Primitive GetLastClickedObjectDontAskUser(RT_PCB.TObjectSet argObjectSet, RT_PCB.TEditingAction argction);
        void FullRedraws_Suspend();
        void FullRedraws_Resume();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ToggleLayers(TV7_Layer argLayer);
        void SetProperty_ToggleLayers(TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoardFlipped();
        /// <summary>
        /// The second flag is one-way ([In]) and marshalled as one byte like the first.
        /// </summary>
        void SetState_BoardFlipped([MarshalAs(UnmanagedType.I1)]bool argValue, [In] [MarshalAs(UnmanagedType.I1)]bool argForceFlipAroundScreenCenter);
        void BeginClickAndHoldZoom();
        void ContinueClickAndHoldZoom();
        void EndClickAndHoldZoom();
        void BeginClickAndHoldDrag();
        void ContinueClickAndHoldDrag();
        void EndClickAndHoldDrag();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InMouseZoom();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InMouseDrag();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBGraphicalViewConfiguration1 GetState_ViewConfiguration();
        void SetState_ViewConfiguration([MarshalAs(UnmanagedType.Interface)] IPCBGraphicalViewConfiguration1 argViewConfig);
        [return: MarshalAs(UnmanagedType.Interface)]
        object HeadsUpDisplay();
        void SetHeadsUpDeltaOrigin([In] int argX, [In] int argY, [In] [MarshalAs(UnmanagedType.I1)]bool argIsClick);
        void RefreshHeadsUpDisplay();
        void ToggleHeadsupTracking();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ZoomMainToLensLevelAndHideLens();
        [return: MarshalAs(UnmanagedType.I1)]
        bool RestoreMainZoomAndShowLens();
        void DoNotUse_Notify_DeletePrimitive_Internal_133();
        void DoNotUse_Notify_AddPrimitive_Internal_134();
        void DoNotUse_Notify_ModifyPrimitive_Internal_135();
        void Notify_WindowExtentsChanged();
        void Notify_InsightSingleLayerModeCycle();
        void Notify_LayerStackChanged();
        void Notify_BoardOutlineChanged();
        void Notify_BoardFromToEditing();
        void Notify_DocumentActivate();
        void Notify_DocumentDeactivate();
        void Notify_LayerVisibilityChanged([In] Basic.TV7_Layer argLayer);
        void Notify_SheetChanged();
        void Notify_InvalidateSceneData();
        void Notify_VariantChanged();
        void Notify_WorkInProgressChanged();
        void RebuildColors();
        /// <summary>
        /// The renderable object is identified only by a raw pointer, so the caller must pass a
        /// value the implementation recognises.
        /// </summary>
        void RemoveRenderableObject(IntPtr argRenderableObject);
        /// <summary>
        /// This run of placeholders holds the slots between RemoveRenderableObject and HotSpots.
        /// </summary>
        void DoNotUse_DynamicPrimitives_150();
        void DoNotUse_AddDynamicPrimitive_Internal_151();
        void DoNotUse_RemoveDynamicPrimitive_Internal_152();
        void DoNotUse_ClearDynamicPrimitives_Internal_153();
        void DoNotUse_UpdateDynamicDrawPrimitive_Internal_154();
        [return: MarshalAs(UnmanagedType.Interface)]
        object HotSpots();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_GCursorVisible();
        void Set_GCursorVisible([In] [MarshalAs(UnmanagedType.I1)]bool argValue);
        void UpdateInsightLensViewStateFromBoard();
        void SetState_PositiveTopSolderMask([In] [MarshalAs(UnmanagedType.I1)]bool argValue);
        void SetState_PositiveBottomSolderMask([In] [MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PositiveTopSolderMask();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PositiveBottomSolderMask();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleShiftKeyDown();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleShiftKeyUp();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Is3D();
        void SetIs3D([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Has3DVisualisation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool VTFSupported();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBGraphicalViewConfiguration1 SwitchBetween2D3D();
        void FoldUnfold();
        void FoldUnfoldNoDRC();
        /// <summary>
        /// The camera state is eight values: a look-at point in three floats, four floats named as
        /// quaternion components, and a double zoom. The one-byte result reports the
        /// implementation's outcome.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_Pushed3DCameraPosition([In] float argLookAtX, [In] float argLookAtY, [In] float argLookAtZ, [In] float argQuatX, [In] float argQuatY, [In] float argQuatZ, [In] float argQuatW, [In] double argZoom);
        /// <summary>
        /// Both rays are out structs, so the caller receives fresh TCoordPoint3D values and passes
        /// nothing in.
        /// </summary>
        void GetState_CameraRay(out RT_PCB.TCoordPoint3D argRayStart, out RT_PCB.TCoordPoint3D argRayDir);
        void SetState_CameraRayFromClient([In] int argClientX, [In] int argClientY);
        /// <summary>
        /// The position and orientation are D3DX9 structs passed by value, and the move duration is
        /// in milliseconds as an int.
        /// </summary>
        void SmoothMoveTo(D3DX9.TD3DXVector3 argPosition, D3DX9.TD3DXQuaternion argOrientation, double argZoom, int argMoveTime_MilliSeconds);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Camera(out float argLookAtX, out float argLookAtY, out float argLookAtZ, out float argQuatX, out float argQuatY, out float argQuatZ, out float argQuatW, out double argZoom);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_Camera([In] float argLookAtX, [In] float argLookAtY, [In] float argLookAtZ, [In] float argQuatX, [In] float argQuatY, [In] float argQuatZ, [In] float argQuatW, [In] double argZoom);
        int GetState_EyeDist();
        void SetState_ConicalCursor([MarshalAs(UnmanagedType.I1)] bool argShow);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ConicalCursor();
        void SetState_CrossHair([In] RT_PCB.TCoordPoint3D argPosition, [MarshalAs(UnmanagedType.I1)]bool argEnabled);
        void UpdateLast2D3DConfiguration();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBGraphicalViewConfiguration1 GetState_Last2DConfig();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBGraphicalViewConfiguration1 GetState_Last3DConfig();
        void SetState_Last2DConfig([MarshalAs(UnmanagedType.Interface)] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
        void SetState_Last3DConfig([MarshalAs(UnmanagedType.Interface)] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CameraOnTopBoardSide();
        /// <summary>
        /// This placeholder keeps InvalidateFloorShadow and the frame-count methods at their slots.
        /// </summary>
        void DoNotUse_Effective_CoordPerPixel_188();
        void InvalidateFloorShadow();
        int GetFrameCount();
        void ResetFrameCount();
        void StatusBarPush();
        void StatusBarPop();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PhysicalCursorInsideClientRect([MarshalAs(UnmanagedType.I1)] bool argCheckPhysicalCursor);
        void NotifyUser_LockedObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet VisibleLayerSet();
        void SetVisibleLayers([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLS);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetVisibleLayers();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerIterator VisibleLayerIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerListIterator DrawingOrderLayerIterator();
        RT_PCB.TPCBViewMode GetState_ViewMode();
        void SetState_ViewMode(RT_PCB.TPCBViewMode argValue);
        void DoNotUse_EndGraphicalObjectListUpdate_203();
        void SetCapture();
        void ReleaseCapture();
        void DoNotUse_PeekMessage_206();
        /// <summary>
        /// The window handle is passed as a raw IntPtr.
        /// </summary>
        void Windows_UpdateWindow(IntPtr argHWnd);
        void DoNotUse_DispatchMessage_208();
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetState_SpaceBallListener();
        void SetState_FoldingRate(float argValue);
        float GetState_FoldingRate(); 
        int GetState_ActiveCursor();
        void SetState_ActiveCursor(int argValue);
        void UpdateLayerTabs();
        void WaitMessage();
        /// <summary>
        /// wParam and lParam are declared as 32-bit UInt32, so no value wider than 32 bits can pass
        /// through this slot. The result comes back as a pointer-sized IntPtr.
        /// </summary>
        IntPtr SendMessage(IntPtr argHWnd, UInt32 argMsg, UInt32 argWParam, UInt32 argLParam);
        rt_basic.TShiftState GetShiftState();
        UInt32 GetMessagePos();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCursorPos(ref Basic.TPoint argPoint);
        void DoNotUse_GetSpaceNavRotationPoint_220();
        /// <summary>
        /// The one-byte flag is passed alongside the layer, and the Z value comes back as a float.
        /// </summary>
        float LayerZ(TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argWantTop);
        void PrepareTo2D(int argState);
        void PrepareTo3D(int argState);
        void DoNotUse_SetState_GraphicalEditorHighlightMode_224();
        void DoNotUse_GetState_GraphicalEditorHighlightMode_225();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Allow3DRouting();
        void DoNotUse_GetRunningGraphEditor_227();
        void DoNotUse_AddRunningProcess_228();
        void DoNotUse_RemoveRunningProcess_229();
        void DoNotUse_GetRunningProcess_230();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPausedProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPause();
        void Notify_DocumentClosing();
        void AbortCurrentRunningProcess();
        void SetState_FoldingRateWithAnimation(float argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasRunningProcess();
        void ChangeSingleObjectUsingInspector([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
        /// <summary>
        /// This method both returns a TPoint and takes the real cursor coordinates by ref, so the
        /// caller's variables may be changed as well.
        /// </summary>
        Basic.TPoint GetScreenCursorFromRealCursor(ref int argRx,ref int argRy);
        void AddModalProcessRunning();
        void RemoveModalProcessRunning();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsModalProcessRunning();
        void ReleaseBoard();
        void SetCursorPositionNoMouseMoveMessages(int argX,int argY);
        /// <summary>
        /// This method extends SetState_FoldingRateWithAnimation with a one-byte flag. Both take
        /// the rate as a float.
        /// </summary>
        void SetState_FoldingRateWithAnimationAndLog(float argValue, [MarshalAs(UnmanagedType.I1)]bool argUseLog);
        void UpdateActiveAndRestrictedLayers();
        void SetDisableDrawingFlag([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Numbering on this trailing run of placeholders starts again at 0. They still hold the
        /// slots after SetDisableDrawingFlag, so a method added to this interface belongs after
        /// them to keep earlier slots unchanged.
        /// </summary>
        void DoNotUse_GraphicallyInvalidate_AfterMove_0();
        void DoNotUse_UpdateDynamicDrawPrimitive_AfterMove_1();
        void DoNotUse_GetLiveObstaclesInterface_2();
        void DoNotUse_RebuildBendingGraph_3();
        void DoNotUse_PushHeadsUpDisplay_4();
        void DoNotUse_PopHeadsUpDisplay_5();
        void DoNotUse_UpdateInternalPlaneDrawing_6();
        void DoNotUse_InternalPlaneIsPoured_7();
        void DoNotUse_ClearDynamicInternalPlanes_8();
        void DoNotUse_CoordsPerPixelsFor3DNav_9();
        void DoNotUse_SetLayersForReGridCursor_10();
    }
    #endregion
}
