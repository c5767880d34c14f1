using Melnotro.Dxp.Interfaces;
using Basic;
using D3DX9;
using GraphicalViewConfigurationInterface;
using rt_basic;
using RT_PCB;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace GraphicalInterface
{
    /// <summary>
    /// The order of members is the COM vtable layout, so no member may be added, removed or moved.
    /// The DoNotUse slots keep the later methods at their fixed positions, and the numeric suffix
    /// on each one is its slot number.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("98884CE9-F403-45C7-B6A4-E77015455DB0")]
    public interface IPCBGraphicalViewInterface : IPCBView
    {
        //
        // Summary:
        //     This function is defined to conform to COM interface. DO NOT USE...
        void DoNotUse_AddGraphicalObject_0();

        //
        // Summary:
        //     This function is defined to conform to COM interface. DO NOT USE...
        void DoNotUse_RemoveGraphicalObject_1();

        //
        // Summary:
        //     This function is defined to conform to COM interface. DO NOT USE...
        void DoNotUse_UpdateGraphicalObject_2();

        //
        // Summary:
        //     This function is defined to conform to COM interface. DO NOT USE...
        void DoNotUse_BeginGraphicalObjectUpdate_3();

        //
        // Summary:
        //     This function is defined to conform to COM interface. DO NOT USE...
        void DoNotUse_EndGraphicalObjectUpdate_4();

        /// <summary>
        /// Converts client pixel coordinates into board coordinates and hands the result back
        /// through the two out parameters. Each value crosses the boundary as a 32-bit signed
        /// integer.
        /// </summary>
        void ClientToPCBLocation([In][MarshalAs(UnmanagedType.I4)] int argX, [In][MarshalAs(UnmanagedType.I4)] int argY, [Out][MarshalAs(UnmanagedType.I4)] out int argPX, [Out][MarshalAs(UnmanagedType.I4)] out int argPY);

        //
        // Summary:
        //     This function is defined to conform to COM interface. DO NOT USE...
        void DoNotUse_GetState_ViewState_6();

        //
        // Summary:
        //     This function is defined to conform to COM interface. DO NOT USE...
        void DoNotUse_SetState_ViewState_7();

        /// <summary>
        /// The inverse of ClientToPCBLocation, taking board coordinates to client pixels. Both out
        /// values are written by the callee.
        /// </summary>
        void PCBLocationToClient([In][MarshalAs(UnmanagedType.I4)] int argX, [In][MarshalAs(UnmanagedType.I4)] int argY, [Out][MarshalAs(UnmanagedType.I4)] out int argPX, [Out][MarshalAs(UnmanagedType.I4)] out int argPY);

        //
        // Summary:
        //     Get the HWND of the graphical view's client window.
        //
        // Return Value:
        //     Returns the HWND of the graphical view's client window.
        nint GetState_WindowHandle();

        /// <summary>
        /// Returned as a plain COM interface pointer typed as object, so a caller must cast it to
        /// the interface it expects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetDXState();

        /// <summary>
        /// Like GetDXState, this hands back an untyped interface pointer that the caller has to
        /// cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetSceneManager();

        //
        // Summary:
        //     Grabs the keyboard focus to the Graphical View.
        void SetFocusTo_GraphicalView();

        //
        // Summary:
        //     The windows handle of the main .Net form used to display this view
        nint GraphicalViewForm_Handle();

        //
        // Summary:
        //     The whatsThis window will ignore events if this is set to true
        void GraphicalVIewForm_SetIgnoreWhatsThis([MarshalAs(UnmanagedType.I1)] bool argNewValue);

        //
        // Summary:
        //     The client region of the view, returned in plain system units
        TRect GraphicalViewForm_ClientRect();

        //
        // Summary:
        //     Covert between pixel client coordinates and physical screen coordinates
        TPoint GraphicalViewForm_ClientToScreen(TPoint argPoint);

        /// <summary>
        /// The inverse of GraphicalViewForm_ClientToScreen.
        /// </summary>
        TPoint GraphicalViewForm_ScreenToClient(TPoint argPoint);

        //
        // Summary:
        //     The client rect's width and height, in client pixels
        [return: MarshalAs(UnmanagedType.I4)]
        int GraphicalViewForm_ClientWidth();

        /// <summary>
        /// Paired with GraphicalViewForm_ClientWidth, and also measured in client pixels.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int GraphicalViewForm_ClientHeight();

        //
        // Summary:
        //     Cursor stuff
        void SetState_Cursor([In][MarshalAs(UnmanagedType.I4)] int argX, [In][MarshalAs(UnmanagedType.I4)] int argY);

        /// <summary>
        /// Both arguments are passed by reference, so the callee writes the current cursor position
        /// into the caller's variables.
        /// </summary>
        void GetState_Cursor(ref int argX, ref int argY);

        /// <summary>
        /// Snaps the cursor to the grid. Used with no arguments, it works on the view's current
        /// cursor state.
        /// </summary>
        void ReGridCursor();

        /// <summary>
        /// Returns the non-snapped cursor X. GetState_SnappedCursorX gives the grid-snapped value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_CursorX();

        /// <summary>
        /// Returns the non-snapped cursor Y. GetState_SnappedCursorY gives the grid-snapped value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_CursorY();

        //
        // Summary:
        //     This function is defined to conform to COM interface. DO NOT USE...
        void DoNotUse_CursorHotSpotKind_16();

        //
        // Summary:
        //     Do we have a valid display context?
        //
        // Return Value:
        //     Returns True or False based on if the display context is valid or not.
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckDisplayContext();

        //
        // Summary:
        //     Clear the display context
        void ClearDisplayContext();

        /// <summary>
        /// Takes no arguments, so it acts on the view's current zoom and cursor state.
        /// </summary>
        void ZoomPan();

        //
        // Summary:
        //     This procedure moves the cursor to the specified X, Y position.
        //
        // Parameters:
        //   argX:
        //     Cursor screen X position in pixels.
        //
        //   argY:
        //     Cursor screen Y position in pixels.
        void SetCursorPosition([In][MarshalAs(UnmanagedType.I4)] int argX, [In][MarshalAs(UnmanagedType.I4)] int argY);

        //
        // Summary:
        //     ! ! ! ! !   Untested   ! ! ! ! !
        //     This function scrolls the display by the specified number of pixels horizontally
        //     and vertically.
        //
        // Remarks:
        //     !! This function is being replaced by the ScrollBy with coor arguments !!
        //
        // Parameters:
        //   argJumpX:
        //     Number of pixels to scroll in X direction
        //
        //   argJumpY:
        //     Number of pixels to scroll in Y direction
        void AngularScroll([In][MarshalAs(UnmanagedType.I4)] int argJumpX, [In][MarshalAs(UnmanagedType.I4)] int argJumpY);

        //
        // Summary:
        //     This function displays the current cursor information on the status line.
        //     The information includes the cursor’s X,Y location, Grid size and Snap Grid size.
        //     The information is read from the Configuration Object (GraphicalConfig Type, used
        //     to store graphical specific association) and will represent the current active
        //     configuration.
        //
        // Remarks:
        //     Example:LayerTabBar_OnRightMouseDownEvent
        void DisplayCursorOnStatusLine();

        /// <summary>
        /// Cycles the single-layer display mode. Notify_InsightSingleLayerModeCycle is the matching
        /// notification.
        /// </summary>
        void CycleSingleLayerMode();

        //
        // Summary:
        //     Updates HUD window.
        void UpdateHUD();

        //
        // Summary:
        //     Update the status bar with information about the hit object, and display it
        //     in the item window
        //
        // Parameters:
        //   argForceUpdate:
        //     To force an update regardless of the last location a hover check was done at ?
        void UpdateStatusBarWithCursorHitObject([In][MarshalAs(UnmanagedType.I1)] bool argForceUpdate);

        //
        // Summary:
        //     This function returns true if the current layer specified by argLayer is visible.
        //
        // Parameters:
        //   argLayer:
        //     Identifies the board layer.
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LayerIsVisible(TV7_Layer argLayer);

        //
        // Summary:
        //     This procedure controls the visibility of a board layer.
        //
        // Parameters:
        //   argLayer:
        //     Identifies the board layer.
        //
        //   argVisible:
        //     Represent the new visibility state that will apply to the layer in the current
        //     document view.
        void SetState_LayerIsVisible(TV7_Layer argLayer, [In][MarshalAs(UnmanagedType.I1)] bool argVisible);

        //
        // Summary:
        //     Get the currently active layer
        //
        // Return Value:
        //     Returns the TV7_Layer value for the currently active layer
        TV7_Layer GetState_CurrentLayer();

        //
        // Summary:
        //     Set the currently active layer
        //
        // Parameters:
        //   argLayer:
        //     New layer to set the focus on
        void SetState_CurrentLayer(TV7_Layer argLayer);

        //
        // Summary:
        //     Get the currently active routing layer
        //
        // Return Value:
        //     Returns the TV7_Layer value for the currently active layer
        TV7_Layer GetState_CurrentRoutingLayer();

        //
        // Summary:
        //     Set the currently active routing layer
        //
        // Parameters:
        //   argLayer:
        //     New layer to set the focus on
        void SetState_CurrentRoutingLayer(TV7_Layer argLayer);

        //
        // Summary:
        //     Next logical layer
        void NextLayer();

        //
        // Summary:
        //     Prev logical layer
        void PrevLayer();

        //
        // Summary:
        //     Move the graphical cursor to the location of the graphical screen cursor
        void SetCursorFromScreenCursor();

        //
        // Summary:
        //     This function returns the topmost PCB object under the mouse click.
        //
        // Parameters:
        //   argHitX:
        //     The physical screen X position of the cursor
        //
        //   argHity:
        //     The physical screen Y position of the cursor
        //
        //   argForceAmbiguous:
        //     If true, then we always query user
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetObjectAtXYAskUserIfAmbiguous([In][MarshalAs(UnmanagedType.I4)] int argHitX, [In][MarshalAs(UnmanagedType.I4)] int argHity, TObjectSet argObjSet, [In][MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet, TEditingAction argction, [In][MarshalAs(UnmanagedType.Interface)] IConsiderPrimitiveFunctor argConsiderPrimitiveFunctor, [In][MarshalAs(UnmanagedType.I1)] bool argForceAmbiguous);

        //
        // Summary:
        //     This function returns the topmost PCB object under the mouse click.
        //
        // Parameters:
        //   argHitX:
        //     The physical screen X position of the cursor
        //
        //   argHity:
        //     The physical screen Y position of the cursor
        //
        //   argForceAmbiguous:
        //     If true, then we always query user
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetObjectAtXYAskUserIfAmbiguous([In][MarshalAs(UnmanagedType.I4)] int argHitX, [In][MarshalAs(UnmanagedType.I4)] int argHity, TObjectSet argObjSet, TLayerPartitionSet argLayerSet, TEditingAction argction, [In][MarshalAs(UnmanagedType.Interface)] IConsiderPrimitiveFunctor argConsiderPrimitiveFunctor, [In][MarshalAs(UnmanagedType.I1)] bool argForceAmbiguous);

        //
        // Summary:
        //     This function returns the hit object
        //
        // Parameters:
        //   argHitX:
        //     The physical screen X position of the cursor
        //
        //   argHity:
        //     The physical screen Y position of the cursor
        //
        // Remarks:
        //     Can be used to access any graphically available and ObjectKind specific data
        //     or additional properties for the object given at the screen location defined
        //     by argHitX and argHity.  The property list is queried from the underlying object,
        //     it is not stored in the interface or the object. calling this multiple times
        //     with the same coordinates will create a new property list each time. This routine
        //     is useful for providing tool tip information about the object that the cursor
        //     is hovering over. We are only concerned with queue events ie mouse movement
        //     events.Mouse down events should use the transaction mechanism for getting information
        //     about primitives and stuff
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHelpTopicAtXYAskUserIfAmbiguous([In][MarshalAs(UnmanagedType.I4)] int argHitX, [In][MarshalAs(UnmanagedType.I4)] int argHity, TObjectSet argObjSet, [In][MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        //
        // Summary:
        //     Same as above but prevents displaying of a combo box
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHelpTopicAtXYNoQuestionsAsked([In][MarshalAs(UnmanagedType.I4)] int argHitX, [In][MarshalAs(UnmanagedType.I4)] int argHity, TObjectSet argObjSet, [In][MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        //
        // Summary:
        //     This function is defined to conform to COM interface. DO NOT USE...
        void DoNotUse_Intersection_RayNearBoard_39();

        //
        // Summary:
        //     Returns the first primitive along the given ray. Can be used to get the primitive
        //     in to the screen at a point.
        //
        // Parameters:
        //   argRayStart:
        //     the coordinate where the ray starts
        //
        //   argRayDir:
        //     the direction of the ray
        //
        //   argObjSet:
        //     Set of primitive types to be included in tests
        //
        //   argLayerSet:
        //     Set of board layers to be included in tests
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetFirstObjectAlongRay([In] TCoordPoint3D argRayStart, [In] TCoordPoint3D argRayDir, TObjectSet argObjSet, [In][MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        //
        // Summary:
        //     Same as above, but returns the list of ALL primitive that intersects the ray,
        //     sorted by closeness order.
        [return: MarshalAs(UnmanagedType.Interface)]
        IInterfaceList GetAllObjectsAlongRay([In] TCoordPoint3D argRayStart, [In] TCoordPoint3D argRayDir, TObjectSet argObjSet, [In][MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        //
        // Summary:
        //     return the grid-snapped cursor position. To get the non-snapped position, just
        //     call GetState_Cursor.
        int GetState_SnappedCursorX();

        /// <summary>
        /// Y companion to GetState_SnappedCursorX. It has no MarshalAs, so the return falls back to
        /// the default int marshalling.
        /// </summary>
        int GetState_SnappedCursorY();

        //
        // Summary:
        //     event trigger handling
        void GraphicallyInvalidate([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, [In][MarshalAs(UnmanagedType.I1)] bool argUpdateDynamic);

        //
        // Summary:
        //     Set the  screen view to be the area defined by X,Y of lower left and upper right
        //     screen drawing area. Generally called by the ApplicationCallback ZoomOnRect_One(...)
        void ZoomOnRect([In][MarshalAs(UnmanagedType.I4)] int argx1, [In][MarshalAs(UnmanagedType.I4)] int argy1, [In][MarshalAs(UnmanagedType.I4)] int argx2, [In][MarshalAs(UnmanagedType.I4)] int argy2, [In][MarshalAs(UnmanagedType.I1)] bool argSmooth, [In][MarshalAs(UnmanagedType.I1)] bool argFrontSide);

        //
        // Summary:
        //     Same as above but does not redraw, used in combination with the cross probing
        //     functions.  Warning : this may break the screen caching stuff.
        //
        // Parameters:
        //   argLx:
        //     Must be <= argHx
        //
        //   argHx:
        //     See above
        //
        //   argLy:
        //     Must be <= argHy
        //
        //   argHy:
        //     See above
        void ZoomOnRect_NoRedraw([In][MarshalAs(UnmanagedType.I4)] int argLx, [In][MarshalAs(UnmanagedType.I4)] int argLy, [In][MarshalAs(UnmanagedType.I4)] int argHx, [In][MarshalAs(UnmanagedType.I4)] int argHy);

        //
        // Summary:
        //     Scroll
        void ScrollBy([In][MarshalAs(UnmanagedType.I4)] int argDeltaX, [In][MarshalAs(UnmanagedType.I4)] int argDeltaY);

        /// <summary>
        /// argForceRebuild and argRebuildColors are each marshalled as one-byte booleans.
        /// </summary>
        void ZoomRedraw([In][MarshalAs(UnmanagedType.I1)] bool argForceRebuild, [In][MarshalAs(UnmanagedType.I1)] bool argRebuildColors);

        //
        // Summary:
        //     Exactly the same as rebuildscreen, except it doesn't do anything that might
        //     invalidate the mouseclick-verb (variables), so it's suitable to use during a
        //     mouseclick verb (should be quite fast then)
        //
        // Parameters:
        //   argObjRestrict:
        //     Types of objects to be rebuilt
        [return: MarshalAs(UnmanagedType.I4)]
        int RebuildPrims([In][MarshalAs(UnmanagedType.I1)] bool argRebuildColors, TObjectSet argObjRestrict);

        //
        // Summary:
        //     Like rebuildscreen, but only rebuilds a certain layer, WON'T redraw any primitives
        //     (has to be done separately)
        //
        // Parameters:
        //   argL:
        //     Layer to be rebuilt
        void RebuildLayer([In] TV7_Layer argL);

        //
        // Summary:
        //     ? ? ? ? ?   Untested   ? ? ? ? ?
        //     Forces an invalidation (redraw) of the entire window.
        void InvalidateWindow();

        //
        // Summary:
        //     Forces the window to update dynamic graphical contents.
        void UpdateWindow();

        //
        // Summary:
        //     Calls Public.Invalidate_Rect (similar to picture.refresh) to redraw the region
        void RefreshDisplay(TRect argRect);

        //
        // Summary:
        //     Plots a line relative to view coords
        void PlotHollowLine([In][MarshalAs(UnmanagedType.I4)] int argx1, [In][MarshalAs(UnmanagedType.I4)] int argy1, [In][MarshalAs(UnmanagedType.I4)] int argx2, [In][MarshalAs(UnmanagedType.I4)] int argy2, [In][MarshalAs(UnmanagedType.I4)] int argWidth);

        //
        // Summary:
        //     Sets the current GDI pen/brush to a pen of the given colour
        uint SetCurrentColor([In][MarshalAs(UnmanagedType.U4)] uint argColor);

        //
        // Summary:
        //     Sets the current GDI pen/brush rendering style
        void SetCurrentMode(TDisplay argMode);

        //
        // Summary:
        //     Gets the current GDI pen/brush rendering style
        TDisplay GetCurrentMode();

        //
        // Summary:
        //     Plot relative to view coords
        void PlotHollowArc([In][MarshalAs(UnmanagedType.I4)] int argX, [In][MarshalAs(UnmanagedType.I4)] int argY, [In][MarshalAs(UnmanagedType.R8)] double argngle1, [In][MarshalAs(UnmanagedType.R8)] double argngle2, [In][MarshalAs(UnmanagedType.I4)] int argRadius, [In][MarshalAs(UnmanagedType.I4)] int argLineWidth);

        //
        // Summary:
        //     Plot relative to view coords, 2 hardcoded pixels wide.
        void DrawSquareHandle([In][MarshalAs(UnmanagedType.I4)] int argX, [In][MarshalAs(UnmanagedType.I4)] int argY);

        //
        // Summary:
        //     Fix device coordinates so they become 0,0 for the current window and viewport
        //     and finally scale to 16bit device coordinates
        //
        // Parameters:
        //   argx1:
        //     x wanted by caller
        //
        //   argy1:
        //     y wanted by caller
        void FixXY(ref int argx1, ref int argy1);

        //
        // Summary:
        //     Set the last mouse clicked point
        void SetState_LastClickedX([In][MarshalAs(UnmanagedType.I4)] int argValue);

        /// <summary>
        /// Paired with SetState_LastClickedX. Set both so the stored click point stays consistent.
        /// </summary>
        void SetState_LastClickedY([In][MarshalAs(UnmanagedType.I4)] int argValue);

        //
        // Summary:
        //     Get  last mouse clicked point
        int GetState_LastClickedX();

        /// <summary>
        /// Paired with GetState_LastClickedX.
        /// </summary>
        int GetState_LastClickedY();

        /// <summary>
        /// Both arguments are by reference. The callee overwrites them with the real (board)
        /// position that matches the screen cursor.
        /// </summary>
        void GetRealCursorFromScreenCursor(ref int argRx, ref int argRy);

        /// <summary>
        /// Refreshes the miniviewer's layer toggles. Call it after changing them through
        /// SetProperty_ToggleLayers.
        /// </summary>
        void Miniviewer_UpdateToggleLayers();

        //
        // Summary:
        //     Move to the Prev Signal layer
        void PrevSignalLayer();

        //
        // Summary:
        //     Move to the Next Signal layer
        void NextSignalLayer();

        //
        // Summary:
        //     Move th cursor to the specified snap grid (argx:8,argy:8000) position and scroll
        //     the screen if the cursor is not on the screen display.
        void SetStateCursorAndPanIfNecessary([In][MarshalAs(UnmanagedType.I4)] int argX, [In][MarshalAs(UnmanagedType.I4)] int argY);

        /// <summary>
        /// Moves the cursor by ten grid steps. The other 10Grid methods move it the same way in the
        /// other directions.
        /// </summary>
        void Up10Grid();

        void Down10Grid();

        void Left10Grid();

        void Right10Grid();

        /// <summary>
        /// Moves the cursor by a single grid step. DownGrid, LeftGrid and RightGrid are the
        /// matching single-step moves.
        /// </summary>
        void UpGrid();

        void DownGrid();

        void LeftGrid();

        void RightGrid();

        //
        // Summary:
        //     Plots a line relative to view coords
        void PlotSolidLine([In][MarshalAs(UnmanagedType.I4)] int argx1, [In][MarshalAs(UnmanagedType.I4)] int argy1, [In][MarshalAs(UnmanagedType.I4)] int argx2, [In][MarshalAs(UnmanagedType.I4)] int argy2, [In][MarshalAs(UnmanagedType.I4)] int argWidth);

        /// <summary>
        /// Notification to call after the set of layer tabs changes. UpdateLayerTabs refreshes the
        /// tabs themselves.
        /// </summary>
        void Notify_LayerTabsChanged();

        //
        // Summary:
        //     Dump the current output hBitmap to the screen
        void Export_ToScreen_CurrentLayer();

        //
        // Summary:
        //     ? ? ? ? ?   Untested   ? ? ? ? ?
        void ZoomExpand();

        //
        // Summary:
        //     ? ? ? ? ?   Untested   ? ? ? ? ?
        void ZoomLast();

        //
        // Summary:
        //     Process mouse events that request wheel zooms
        //
        // Parameters:
        //   argShift:
        //     Reserved for future use
        void ProcessMouseWheelUp(TShiftState argShift);

        //
        // Summary:
        //     Process mouse events that request wheel zooms
        //
        // Parameters:
        //   argShift:
        //     Reserved for future use
        void ProcessMouseWheelDown(TShiftState argShift);

        //
        // Summary:
        //     Zooms in/out 2x steps around the cursor, using a Stage approach, see Zoom_Ex_Internal
        //     for description
        void ZoomWheelContract();

        /// <summary>
        /// Counterpart to ZoomWheelContract, using the same 2x stage steps around the cursor.
        /// </summary>
        void ZoomWheelExpand();

        //
        // Summary:
        //     Zooms in/out 1.25x steps around the cursor, using a Stage approach, see Zoom_Ex_Internal
        //     for description
        void ZoomMicroContract();

        /// <summary>
        /// Counterpart to ZoomMicroContract, using the same 1.25x steps. For example, two micro
        /// steps zoom by 1.25 × 1.25 = 1.5625.
        /// </summary>
        void ZoomMicroExpand();

        //
        // Summary:
        //     Zooms in/out 2x steps around the sreen centre
        void ZoomContract();

        //
        // Summary:
        //     Zoom to the rectangle defined by argx1..., screen drawing area
        void ZoomWindow([In][MarshalAs(UnmanagedType.Interface)] object argParameters);

        //
        // Summary:
        //     Zoom to the current max/min excursion of all the objects
        void ZoomAll([In][MarshalAs(UnmanagedType.I1)] bool argRecalculateMaxmin);

        //
        // Summary:
        //     Zoom to the boardsize
        void ZoomBoard();

        //
        // Summary:
        //     Zoom to the default boardsize
        void ZoomSheet();

        //
        // Summary:
        //     Zoom to the current cursor location
        void ZoomPoint();

        //
        // Summary:
        //     Zoom to the current selected objects
        void ZoomSelected([In][MarshalAs(UnmanagedType.Interface)] object argParameters);

        //
        // Summary:
        //     Zoom to the current filtered objects
        void ZoomFiltered([In][MarshalAs(UnmanagedType.Interface)] object argParameters);

        //
        // Summary:
        //     Set a custom zoom rect/point.  These are stored in pcb specific objects or in
        //     a transaction object
        void SetZoomOther([In][MarshalAs(UnmanagedType.Interface)] object argParameters);

        //
        // Summary:
        //     Reset the camera back to nominal positions
        void ResetCamera([In][MarshalAs(UnmanagedType.R4)] float argxisX, [In][MarshalAs(UnmanagedType.R4)] float argxisY, [In][MarshalAs(UnmanagedType.R4)] float argxisZ, [In][MarshalAs(UnmanagedType.R4)] float argRotation);

        //
        // Summary:
        //     ? ? ? ? ?   Untested   ? ? ? ? ?
        //     Dump the current output hBitmap to the screen and draw the outline of the specified
        //     Prim.
        //
        // Parameters:
        //   argPrimitive:
        //     Primitive to draw.
        void Export_ToScreen_Show([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        //
        // Summary:
        //     Plots a rect relative to view coords
        void PlotSolidRect([In][MarshalAs(UnmanagedType.I4)] int argx1, [In][MarshalAs(UnmanagedType.I4)] int argy1, [In][MarshalAs(UnmanagedType.I4)] int argx2, [In][MarshalAs(UnmanagedType.I4)] int argy2);

        //
        // Summary:
        //     Plots a rect relative to view coords with a white line thats always visible
        void PlotFocusRect([In][MarshalAs(UnmanagedType.I4)] int argx1, [In][MarshalAs(UnmanagedType.I4)] int argy1, [In][MarshalAs(UnmanagedType.I4)] int argx2, [In][MarshalAs(UnmanagedType.I4)] int argy2);

        //
        // Summary:
        //     Flag to hide the 'redrawing' status bar message box
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DoingRedraw();

        /// <summary>
        /// The blend is a single byte, so it ranges from 0 to 255.
        /// </summary>
        byte GetState_FilteredObjectsBlend();

        /// <summary>
        /// Accepts only 0 to 255, the same range GetState_FilteredObjectsBlend returns.
        /// </summary>
        void SetState_FilteredObjectsBlend(byte argValue);

        //
        // Summary:
        //     This function begins the procedure of updating an existing object.
        void ChangeSingleObject();

        //
        // Summary:
        //     Gets the selected primitive under the view's X,Y coordinates assuming our initiator
        //     is the Inspector
        //
        // Parameters:
        //   argClickedX:
        //     X coord of mouse click
        //
        //   argClickedY:
        //     Y coord of mouse click
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetSelectedPrimitiveAtXYOrAskUserIfAmbiguous([In][MarshalAs(UnmanagedType.I4)] int argClickedX, [In][MarshalAs(UnmanagedType.I4)] int argClickedY);

        //
        // Summary:
        //     Objects may belong to compounds
        //
        // Parameters:
        //   argObjectId:
        //     Returns how many objects there are in total
        [return: MarshalAs(UnmanagedType.I4)]
        int ContextMenuObjectCount(TObjectId argObjectId);

        //
        // Summary:
        //     Gets the context primitive list
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PrimitiveList ContextPrimitives();

        //
        // Summary:
        //     Gets the object that should be used by default as the focused object
        //
        // Parameters:
        //   argObjectSet:
        //     Set ofdesired types of primitives.
        //
        //   argction:
        //     The current editing action
        //
        //   argConsiderPrimitiveFunctor:
        //     Allows additional filtering beyond layerset and object set
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetLastClickedObject(TObjectSet argObjectSet, TEditingAction argction, [In][MarshalAs(UnmanagedType.Interface)] IConsiderPrimitiveFunctor argConsiderPrimitiveFunctor);

        //
        // Summary:
        //     Get the last clicked object without ever showing a pick list
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetLastClickedObjectDontAskUser(TObjectSet argObjectSet, TEditingAction argction);

        //
        // Summary:
        //     Prevent full (ie non incremental) redraws from occuring
        void FullRedraws_Suspend();

        //
        // Summary:
        //     Disables Off full (ie non incremental) redraws suspension
        void FullRedraws_Resume();

        //
        // Summary:
        //     Get the visibility toggle state of the requested layer. PCB specific function.
        //
        // Parameters:
        //   argLayer:
        //     Layer we are interested in
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ToggleLayers(TV7_Layer argLayer);

        //
        // Summary:
        //     Set the visibility toggle state of the requested layer. PCB specific function.
        //
        // Parameters:
        //   argLayer:
        //     Layer we are interested in.
        //
        //   argValue:
        //     New value of the toggle for the given layer.
        void SetProperty_ToggleLayers(TV7_Layer argLayer, [In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Reports the state that SetState_BoardFlipped sets.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoardFlipped();

        //
        // Summary:
        //     Sets the Board Flipped state. The calling function can specify if the board should
        //     be flipped around the current board center (argForceFlipAroundScreenCenter is
        //     set to False), or around the current center of the screen (argForceFlipAroundScreenCenter
        //     is set to True)
        //
        // Parameters:
        //   argValue:
        //     The new value of the Board Flipped state
        //
        //   argForceFlipAroundScreenCenter:
        //     When False the flip is done around the current board center. When True the flip
        //     is done around the current center of the screen
        void SetState_BoardFlipped([In][MarshalAs(UnmanagedType.I1)] bool argValue, [In][MarshalAs(UnmanagedType.I1)] bool argForceFlipAroundScreenCenter);

        /// <summary>
        /// The click-and-hold zoom is a three-step sequence: Begin, then Continue for each update,
        /// then End. InMouseZoom reports whether that sequence is in progress.
        /// </summary>
        void BeginClickAndHoldZoom();

        void ContinueClickAndHoldZoom();

        void EndClickAndHoldZoom();

        /// <summary>
        /// The click-and-hold drag follows the same Begin, Continue, End sequence. InMouseDrag
        /// reports whether it is in progress.
        /// </summary>
        void BeginClickAndHoldDrag();

        void ContinueClickAndHoldDrag();

        void EndClickAndHoldDrag();

        /// <summary>
        /// True between BeginClickAndHoldZoom and EndClickAndHoldZoom.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InMouseZoom();

        /// <summary>
        /// True between BeginClickAndHoldDrag and EndClickAndHoldDrag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InMouseDrag();

        /// <summary>
        /// Returns the view configuration. SetState_ViewConfiguration is the setter for the same
        /// state.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBGraphicalViewConfiguration1 GetState_ViewConfiguration();

        /// <summary>
        /// Replaces the view configuration. The argument travels as a COM interface pointer.
        /// </summary>
        void SetState_ViewConfiguration([In][MarshalAs(UnmanagedType.Interface)] IPCBGraphicalViewConfiguration1 argViewConfig);

        /// <summary>
        /// Returns an untyped interface pointer, which the caller must cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object HeadsUpDisplay();

        //
        // Summary:
        //     Set a new origin for heads up. You may want to use this function when you update
        //     the cursor location from another control by code (such as an Inspector with editing
        //     of a new object being done and with change of location within the inspector)
        //
        // Parameters:
        //   argX:
        //     New X position of the cursor
        //
        //   argY:
        //     New y position of the cursor
        //
        //   argIsClick:
        //     A logical flag denoting if we want to 'click' the heads up or not
        void SetHeadsUpDeltaOrigin([In][MarshalAs(UnmanagedType.I4)] int argX, [In][MarshalAs(UnmanagedType.I4)] int argY, [In][MarshalAs(UnmanagedType.I1)] bool argIsClick);

        //
        // Summary:
        //     Updates the location of graphical PHS items if/when the cursor moves
        void RefreshHeadsUpDisplay();

        //
        // Summary:
        //     Toggle mouse tracking
        void ToggleHeadsupTracking();

        //
        // Summary:
        //     Zoom out globally to lens level, hide lens
        [return: MarshalAs(UnmanagedType.I1)]
        bool ZoomMainToLensLevelAndHideLens();

        //
        // Summary:
        //     Restore global zoom level, turn lens back on
        [return: MarshalAs(UnmanagedType.I1)]
        bool RestoreMainZoomAndShowLens();

        //
        // Summary:
        //     DO NOT USE
        new void DoNotUse_Notify_DeletePrimitive_Internal_133();

        //
        // Summary:
        //     DO NOT USE
        new void DoNotUse_Notify_AddPrimitive_Internal_134();

        //
        // Summary:
        //     DO NOT USE
        new void DoNotUse_Notify_ModifyPrimitive_Internal_135();

        /// <summary>
        /// Notification methods that tell the view something changed so it can update itself. Each
        /// one is named after the event it reports.
        /// </summary>
        void Notify_WindowExtentsChanged();

        /// <summary>
        /// Reports a cycle of the single-layer mode. CycleSingleLayerMode performs the cycle
        /// itself.
        /// </summary>
        void Notify_InsightSingleLayerModeCycle();

        /// <summary>
        /// Call this after the layer stack changes.
        /// </summary>
        void Notify_LayerStackChanged();

        /// <summary>
        /// Call this after the board outline changes.
        /// </summary>
        void Notify_BoardOutlineChanged();

        /// <summary>
        /// Reports that board from-to editing has taken place.
        /// </summary>
        void Notify_BoardFromToEditing();

        /// <summary>
        /// Called when the document becomes active. Notify_DocumentDeactivate is its pair.
        /// </summary>
        void Notify_DocumentActivate();

        /// <summary>
        /// Called when the document is deactivated. It is the counterpart to
        /// Notify_DocumentActivate.
        /// </summary>
        void Notify_DocumentDeactivate();

        /// <summary>
        /// Takes the single layer whose visibility changed.
        /// </summary>
        void Notify_LayerVisibilityChanged([In] TV7_Layer argLayer);

        //
        // Summary:
        //     Start new screen snapshot cache, first *after* the first sheetchange
        void Notify_SheetChanged();

        //
        // Summary:
        //     ? ? ? ? ?   Untested   ? ? ? ? ?
        //     Pass changed board data to renderer
        void Notify_InvalidateSceneData();

        /// <summary>
        /// Call this after the variant changes.
        /// </summary>
        void Notify_VariantChanged();

        /// <summary>
        /// Call this after the work-in-progress state changes.
        /// </summary>
        void Notify_WorkInProgressChanged();

        //
        // Summary:
        //     Rebuild colors
        void RebuildColors();

        //
        // Summary:
        //     Removes the rendering attributes from the renderable object, if the rendering
        //     attributes are unshared then also the renderable object
        //
        // Parameters:
        //   argRenderableObject:
        //     The renderable object that contains the render attributes that we want to remove
        void RemoveRenderableObject(nint argRenderableObject);

        //
        // Summary:
        //     DO NOT USE
        void DoNotUse_DynamicPrimitives_150();

        //
        // Summary:
        //     Do not use
        void DoNotUse_AddDynamicPrimitive_Internal_151();

        //
        // Summary:
        //     Do not use
        void DoNotUse_RemoveDynamicPrimitive_Internal_152();

        //
        // Summary:
        //     Do not use
        void DoNotUse_ClearDynamicPrimitives_Internal_153();

        //
        // Summary:
        //     DO NOT USE
        void DoNotUse_UpdateDynamicDrawPrimitive_Internal_154();

        /// <summary>
        /// Returns an untyped interface pointer, which the caller must cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object HotSpots();

        //
        // Summary:
        //     Get the visibility status of the graphical cursor shape.
        //
        // Return Value:
        //     Returns true if the cursor can be displayed on the screen. Else returns false
        //     if cursor shape is hidden
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_GCursorVisible();

        //
        // Summary:
        //     Set whether to show the graphical cursor or not.
        //
        // Parameters:
        //   argValue:
        //     true will show the cursor, false will hide it
        void Set_GCursorVisible([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Copies the board's state into the Insight lens view.
        /// </summary>
        void UpdateInsightLensViewStateFromBoard();

        //
        // Summary:
        //     Set the documents PositiveTopSolderMask state.
        //
        // Parameters:
        //   argValue:
        //     The new value to set for the documents PositiveTopSolderMask state.
        void SetState_PositiveTopSolderMask([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        //
        // Summary:
        //     Set the documents PositiveBottomSolderMask state.
        //
        // Parameters:
        //   argValue:
        //     The new value to set for the documents PositiveBottomSolderMask state.
        void SetState_PositiveBottomSolderMask([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        //
        // Summary:
        //     Get the documents PositiveTopSolderMask state.
        //
        // Return Value:
        //     Returns true if the documents PositiveTopSolderMask state is true else returns
        //     flase.
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PositiveTopSolderMask();

        //
        // Summary:
        //     Get the documents PositiveBottomSolderMask state.
        //
        // Return Value:
        //     Returns true if the documents PositiveBottomSolderMask state is true else returns
        //     flase.
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PositiveBottomSolderMask();

        /// <summary>
        /// The boolean result is marshalled as one byte. HandleShiftKeyUp is the paired release
        /// handler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleShiftKeyDown();

        /// <summary>
        /// Paired with HandleShiftKeyDown.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleShiftKeyUp();

        /// <summary>
        /// Reports the state that SetIs3D sets.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Is3D();

        /// <summary>
        /// Sets the 2D/3D state. SwitchBetween2D3D is the toggle that returns the resulting
        /// configuration.
        /// </summary>
        void SetIs3D([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Returns a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Has3DVisualisation();

        /// <summary>
        /// Returns a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool VTFSupported();

        /// <summary>
        /// Toggles between 2D and 3D and returns the configuration in effect afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBGraphicalViewConfiguration1 SwitchBetween2D3D();

        /// <summary>
        /// Runs the fold or unfold. FoldUnfoldNoDRC is the same entry point without DRC, as its
        /// name states.
        /// </summary>
        void FoldUnfold();

        /// <summary>
        /// Variant of FoldUnfold without DRC, as the name states.
        /// </summary>
        void FoldUnfoldNoDRC();

        /// <summary>
        /// The camera is a look-at point plus an orientation quaternion (X, Y, Z, W) as floats,
        /// with zoom as a double. This is the same layout SetState_Camera uses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_Pushed3DCameraPosition([In][MarshalAs(UnmanagedType.R4)] float argLookAtX, [In][MarshalAs(UnmanagedType.R4)] float argLookAtY, [In][MarshalAs(UnmanagedType.R4)] float argLookAtZ, [In][MarshalAs(UnmanagedType.R4)] float argQuatX, [In][MarshalAs(UnmanagedType.R4)] float argQuatY, [In][MarshalAs(UnmanagedType.R4)] float argQuatZ, [In][MarshalAs(UnmanagedType.R4)] float argQuatW, [In][MarshalAs(UnmanagedType.R8)] double argZoom);

        /// <summary>
        /// Both rays are out parameters that the callee fills. GetFirstObjectAlongRay and
        /// GetAllObjectsAlongRay accept the same TCoordPoint3D pair.
        /// </summary>
        void GetState_CameraRay([Out] out TCoordPoint3D argRayStart, [Out] out TCoordPoint3D argRayDir);

        /// <summary>
        /// Takes client pixel coordinates, not board coordinates.
        /// </summary>
        void SetState_CameraRayFromClient([In][MarshalAs(UnmanagedType.I4)] int argClientX, [In][MarshalAs(UnmanagedType.I4)] int argClientY);

        /// <summary>
        /// The move time is given in milliseconds as a 32-bit integer. For example, 500 means half
        /// a second.
        /// </summary>
        void SmoothMoveTo(TD3DXVector3 argPosition, TD3DXQuaternion argOrientation, double argZoom, [MarshalAs(UnmanagedType.I4)] int argMoveTime_MilliSeconds);

        /// <summary>
        /// Every camera component is an out parameter. The layout matches SetState_Camera, so its
        /// output can be passed straight back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Camera([Out][MarshalAs(UnmanagedType.R4)] out float argLookAtX, [Out][MarshalAs(UnmanagedType.R4)] out float argLookAtY, [Out][MarshalAs(UnmanagedType.R4)] out float argLookAtZ, [Out][MarshalAs(UnmanagedType.R4)] out float argQuatX, [Out][MarshalAs(UnmanagedType.R4)] out float argQuatY, [Out][MarshalAs(UnmanagedType.R4)] out float argQuatZ, [Out][MarshalAs(UnmanagedType.R4)] out float argQuatW, [Out][MarshalAs(UnmanagedType.R8)] out double argZoom);

        /// <summary>
        /// Mirror of GetState_Camera, with the same argument order and types. The boolean result is
        /// one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_Camera([In][MarshalAs(UnmanagedType.R4)] float argLookAtX, [In][MarshalAs(UnmanagedType.R4)] float argLookAtY, [In][MarshalAs(UnmanagedType.R4)] float argLookAtZ, [In][MarshalAs(UnmanagedType.R4)] float argQuatX, [In][MarshalAs(UnmanagedType.R4)] float argQuatY, [In][MarshalAs(UnmanagedType.R4)] float argQuatZ, [In][MarshalAs(UnmanagedType.R4)] float argQuatW, [In][MarshalAs(UnmanagedType.R8)] double argZoom);

        /// <summary>
        /// Returns a 32-bit integer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_EyeDist();

        /// <summary>
        /// Shows or hides the conical cursor. GetState_ConicalCursor reads the setting back.
        /// </summary>
        void SetState_ConicalCursor([In][MarshalAs(UnmanagedType.I1)] bool argShow);

        /// <summary>
        /// Reads the value that SetState_ConicalCursor sets.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ConicalCursor();

        /// <summary>
        /// argEnabled controls whether the crosshair is shown at argPosition.
        /// </summary>
        void SetState_CrossHair([In] TCoordPoint3D argPosition, [In][MarshalAs(UnmanagedType.I1)] bool argEnabled);

        /// <summary>
        /// Updates the saved last 2D and 3D configurations. The four accessors below read and write
        /// those saved configurations.
        /// </summary>
        void UpdateLast2D3DConfiguration();

        /// <summary>
        /// Getter for the saved 2D configuration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBGraphicalViewConfiguration1 GetState_Last2DConfig();

        /// <summary>
        /// Getter for the saved 3D configuration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBGraphicalViewConfiguration1 GetState_Last3DConfig();

        /// <summary>
        /// Setter for the saved 2D configuration.
        /// </summary>
        void SetState_Last2DConfig([In][MarshalAs(UnmanagedType.Interface)] IPCBGraphicalViewConfiguration1 argViewConfig);

        /// <summary>
        /// Setter for the saved 3D configuration.
        /// </summary>
        void SetState_Last3DConfig([In][MarshalAs(UnmanagedType.Interface)] IPCBGraphicalViewConfiguration1 argViewConfig);

        /// <summary>
        /// Returns a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CameraOnTopBoardSide();

        /// <summary>
        /// Placeholder that keeps vtable slot 188 occupied; removing it shifts every later method
        /// onto the wrong native entry.
        /// </summary>
        void DoNotUse_Effective_CoordPerPixel_188();

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        void InvalidateFloorShadow();

        /// <summary>
        /// Returns the frame count as a 32-bit integer. ResetFrameCount sets it back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int GetFrameCount();

        /// <summary>
        /// Resets the counter that GetFrameCount reads.
        /// </summary>
        void ResetFrameCount();

        /// <summary>
        /// Push and pop should be paired so that every push is matched by a pop.
        /// </summary>
        void StatusBarPush();

        /// <summary>
        /// Pops what StatusBarPush pushed.
        /// </summary>
        void StatusBarPop();

        /// <summary>
        /// argCheckPhysicalCursor is marshalled as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PhysicalCursorInsideClientRect([In][MarshalAs(UnmanagedType.I1)] bool argCheckPhysicalCursor);

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        void NotifyUser_LockedObject();

        /// <summary>
        /// Returns an interface-typed layer set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet VisibleLayerSet();

        /// <summary>
        /// Takes a layer set as a COM interface pointer. GetVisibleLayers is the matching getter.
        /// </summary>
        void SetVisibleLayers([In][MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLS);

        /// <summary>
        /// Getter that pairs with SetVisibleLayers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetVisibleLayers();

        //
        // Summary:
        //     Return an iterator for the layers visible in this view
        //
        // Return Value:
        //     Returns a IPCB_LayerIterator
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerIterator VisibleLayerIterator();

        /// <summary>
        /// Returns a layer list iterator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerListIterator DrawingOrderLayerIterator();

        /// <summary>
        /// Reports the view mode that SetState_ViewMode sets.
        /// </summary>
        TPCBViewMode GetState_ViewMode();

        /// <summary>
        /// Sets the view mode.
        /// </summary>
        void SetState_ViewMode(TPCBViewMode argValue);

        /// <summary>
        /// Placeholder for slot 203; it has to stay between SetState_ViewMode and SetCapture so the
        /// later slots keep their offsets.
        /// </summary>
        void DoNotUse_EndGraphicalObjectListUpdate_203();

        /// <summary>
        /// Every SetCapture should be balanced by a ReleaseCapture.
        /// </summary>
        void SetCapture();

        /// <summary>
        /// Releases what SetCapture acquired.
        /// </summary>
        void ReleaseCapture();

        //
        // Summary:
        //     Do not use
        void DoNotUse_PeekMessage_206();

        //
        // Summary:
        //     Do not use
        //
        // Parameters:
        //   argHWnd:
        //     Do not use
        void Windows_UpdateWindow(nint argHWnd);

        //
        // Summary:
        //     Do not use
        void DoNotUse_DispatchMessage_208();

        /// <summary>
        /// Returns an untyped interface pointer, which the caller must cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetState_SpaceBallListener();

        //
        // Summary:
        //     Allows to slow-down the folding-out animation rate
        //
        // Remarks:
        //     When folding-out, sets a new rate to be applied and saves the old rate
        //     When folding-in, sets the saved rate, if any
        //     Controlling tools currently: Miniview, and bottom-middle 2D-3D switch
        //     All tools that call Fold-Unfold ought to use this new mechanism
        void SetState_FoldingRate(float argValue);

        /// <summary>
        /// Reads the value that SetState_FoldingRate sets.
        /// </summary>
        float GetState_FoldingRate();

        /// <summary>
        /// Unlike its setter, this return carries no MarshalAs.
        /// </summary>
        int GetState_ActiveCursor();

        /// <summary>
        /// Sets the active cursor as a 32-bit integer.
        /// </summary>
        void SetState_ActiveCursor([In][MarshalAs(UnmanagedType.I4)] int argValue);

        /// <summary>
        /// Refreshes the layer tabs.
        /// </summary>
        void UpdateLayerTabs();

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        void WaitMessage();

        /// <summary>
        /// Message, wParam and lParam are each marshalled as unsigned 32-bit values.
        /// </summary>
        nint SendMessage(nint argHWnd, [In][MarshalAs(UnmanagedType.U4)] uint argMsg, [In][MarshalAs(UnmanagedType.U4)] uint argWParam, [In][MarshalAs(UnmanagedType.U4)] uint argLParam);

        /// <summary>
        /// Returns the current shift state.
        /// </summary>
        TShiftState GetShiftState();

        /// <summary>
        /// Returns the message position packed into one unsigned 32-bit value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U4)]
        uint GetMessagePos();

        //
        // Summary:
        //     Get the cursor pos in Physical (not client) coordinates. Copy of OS call for
        //     Main
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCursorPos(ref TPoint argPoint);

        /// <summary>
        /// Placeholder for slot 220. It must stay here, ahead of LayerZ, for the slot layout to
        /// hold.
        /// </summary>
        void DoNotUse_GetSpaceNavRotationPoint_220();

        /// <summary>
        /// argWantTop picks the top face or the other face of the layer. The result is a
        /// single-precision float.
        /// </summary>
        [return: MarshalAs(UnmanagedType.R4)]
        float LayerZ(TV7_Layer argLayer, [In][MarshalAs(UnmanagedType.I1)] bool argWantTop);

        /// <summary>
        /// argState is an untyped 32-bit integer. PrepareTo3D takes its argument the same way.
        /// </summary>
        void PrepareTo2D([In][MarshalAs(UnmanagedType.I4)] int argState);

        /// <summary>
        /// Takes the same integer state argument as PrepareTo2D.
        /// </summary>
        void PrepareTo3D([In][MarshalAs(UnmanagedType.I4)] int argState);

        //
        // Summary:
        //     This function is defined to conform to COM interface. DO NOT USE...
        void DoNotUse_SetState_GraphicalEditorHighlightMode_224();

        //
        // Summary:
        //     This function is defined to conform to COM interface. DO NOT USE...
        void DoNotUse_GetState_GraphicalEditorHighlightMode_225();

        /// <summary>
        /// Returns a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Allow3DRouting();

        /// <summary>
        /// Slots 227 to 230 are placeholders for process bookkeeping. All four have to remain, in
        /// this order, for HasPausedProcess and the methods after it to bind correctly.
        /// </summary>
        void DoNotUse_GetRunningGraphEditor_227();

        void DoNotUse_AddRunningProcess_228();

        void DoNotUse_RemoveRunningProcess_229();

        void DoNotUse_GetRunningProcess_230();

        /// <summary>
        /// Returns a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPausedProcess();

        /// <summary>
        /// Returns a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPause();

        /// <summary>
        /// Call this when the document is closing.
        /// </summary>
        void Notify_DocumentClosing();

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        void AbortCurrentRunningProcess();

        /// <summary>
        /// Takes a float folding rate. SetState_FoldingRateWithAnimationAndLog adds a log flag.
        /// </summary>
        void SetState_FoldingRateWithAnimation(float argValue);

        /// <summary>
        /// Returns a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasRunningProcess();

        /// <summary>
        /// The primitive is passed as a COM interface pointer.
        /// </summary>
        void ChangeSingleObjectUsingInspector([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        //
        // Summary:
        //     Get the cursor location in screen coordinates given real coordinates
        //
        // Parameters:
        //   argRx:
        //     Real x world coordinates
        //
        //   argRy:
        //     Real y world coordinates
        TPoint GetScreenCursorFromRealCursor(ref int argRx, ref int argRy);

        /// <summary>
        /// Adds a modal process. Each add should be paired with RemoveModalProcessRunning, and
        /// IsModalProcessRunning reports the current state.
        /// </summary>
        void AddModalProcessRunning();

        /// <summary>
        /// Pairs with AddModalProcessRunning.
        /// </summary>
        void RemoveModalProcessRunning();

        /// <summary>
        /// Returns a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsModalProcessRunning();

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        void ReleaseBoard();

        //
        // Summary:
        //     Set the graphical cursor position without triggering WM_MOUSEMOVEs. This function
        //     is usually used to move the cursor around when the mouse data for hover-based
        //     events has already been cached. If you just want to warp the mouse and you don't
        //     believe the graphical cursor will ever be in this location, then call GraphicalView.
        //     SetCursorPosition instead.
        //
        // Parameters:
        //   argX:
        //     Physical screen coordinate.
        //
        //   argY:
        //     Physical screen coordinate.
        void SetCursorPositionNoMouseMoveMessages([In][MarshalAs(UnmanagedType.I4)] int argX, [In][MarshalAs(UnmanagedType.I4)] int argY);

        /// <summary>
        /// argUseLog is a one-byte boolean. argValue is a 4-byte float.
        /// </summary>
        void SetState_FoldingRateWithAnimationAndLog([In][MarshalAs(UnmanagedType.R4)] float argValue, [In][MarshalAs(UnmanagedType.I1)] bool argUseLog);

        /// <summary>
        /// Updates the active and restricted layers.
        /// </summary>
        void UpdateActiveAndRestrictedLayers();

        /// <summary>
        /// argValue is a one-byte boolean.
        /// </summary>
        void SetDisableDrawingFlag([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
