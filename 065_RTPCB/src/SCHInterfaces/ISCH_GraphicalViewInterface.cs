/*
 * Declares the COM view of an open schematic graphical view, extending IServerDocumentView with
 * cursor tracking, grid snapping, hit testing, zoom and pan, click-and-hold gestures,
 * screen-update batching and painting. The interface is IUnknown-based, so callers bind to slots
 * by declaration position rather than by name. Every bool here is marshalled as a single byte and
 * every string as a BSTR, so both sides must agree on these layouts.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// A graphical view of a schematic document: cursor, zoom and screen updates.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISCH_GraphicalViewInterface : IServerDocumentView
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IObjectGraphicalEditor ObjectEditor();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICmdRunner CmdRunner();
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument GetOwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetViewName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PhysicalSheetName();
        /// <summary>
        /// The physical and logical cursor positions have separate slots.
        /// UpdateLogicalCursorPosition and GetLogicalCursorPos take and return nothing, so any
        /// conversion between the two happens inside the view and is seen only through the cursor
        /// getters that follow.
        /// </summary>
        void SetState_PhysicalCursorXY(int argX, int argY);
        void UpdateLogicalCursorPosition();
        void GetLogicalCursorPos();
        TLocation GetState_Cursor();
        int GetState_CursorX();
        int GetState_CursorY();
        void SetState_CursorX(int argX);
        void SetState_CursorY(int argY);
        /// <summary>
        /// The gridded cursor is its own reading, kept apart from the raw cursor above, and exposes
        /// both the whole location and each axis.
        /// </summary>
        TLocation GetState_GriddedCursor();
        int GetState_GriddedCursorX();
        int GetState_GriddedCursorY();
        int GetState_CursorClickPositionX();
        int GetState_CursorClickPositionY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CursorCurrentlyOn();
        /// <summary>
        /// CursorOn and CursorOff both take a shape argument, and GetState_CursorCurrentlyOn
        /// reports whether the cursor is showing.
        /// </summary>
        void CursorOn(TCursorShape argCursorShape);
        void CursorOff(TCursorShape argCursorShape);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SnapGridOn();
        int GetState_SnapGridSize();
        int GetState_HorizontalSysFontId();
        int GetState_CorrectedHandleSize();
        /// <summary>
        /// Tests one given object at the point (argX, argY) and returns the result by value, while
        /// GetPopupMenuHitTest returns a hit-test object instead.
        /// </summary>
        THitTestResult GetState_HitTestResult([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject, int argX, int argY);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchHitTest GetPopupMenuHitTest();
        int GetState_ContextMenuObjectsCount(TObjectId argObjectId, [MarshalAs(UnmanagedType.I1)] bool argIncludeSchematicBlockItems);
        /// <summary>
        /// The handle tests take the handle position as two ints and the point to test as a
        /// TLocation, so callers pass positions in two different forms.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPointOnHandle(int argHandleX, int argHandleY, TLocation argPoint);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPointOnSmallHandle(int argHandleX, int argHandleY, TLocation argPoint);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPointInVirtualRectangle(int argX, int argY);
        /// <summary>
        /// The virtual rectangle can be read, grown to include a point, or set around an X and Y,
        /// and IsPointInVirtualRectangle tests against it.
        /// </summary>
        TMyRect GetState_VirtualRect();
        void SetState_VirtualRectToIncludePoint(TLocation argPoint);
        void SetState_VirtualRectangle_AroundXY(int argX, int argY);
        /// <summary>
        /// The view's zoom and the painter's zoom are separate doubles. ZoomCorrectCoordX and
        /// ZoomCorrectCoordY return ints, so a corrected coordinate is always a whole number.
        /// </summary>
        double GetState_ZoomFactor();
        void SetState_ZoomFactor(double argZoom);
        double GetState_PainterZoomFactor();
        int ZoomCorrectCoordX(int argX);
        int ZoomCorrectCoordY(int argY);
        /// <summary>
        /// argRect is passed by reference, so the callee writes the text's extent into the caller's
        /// rectangle.
        /// </summary>
        void GetStringMaxMin(TLocation argLocation, [In, MarshalAs(UnmanagedType.BStr)] string argS, int argFontId, ref TCoordRect argRect);
        void JumpTo(int argX, int argY);
        void ZoomIn();
        void ZoomOut();
        void ZoomPan();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InMouseZoom();
        /// <summary>
        /// Each click-and-hold gesture is three argument-free slots, so any state carried from
        /// Begin through Continue to End lives in the view.
        /// </summary>
        void BeginClickAndHoldZoom();
        void ContinueClickAndHoldZoom();
        void EndClickAndHoldZoom();
        void BeginClickAndHoldDrag();
        void ContinueClickAndHoldDrag();
        void EndClickAndHoldDrag();
        void ProcessMouseWheelDown();
        void ProcessMouseWheelUp();
        void Redraw();
        void FullUpdate();
        void UpdateNow();
        void Invalidate();
        void SetFocus();
        /// <summary>
        /// BeginScreenUpdate takes a flag while EndScreenUpdate takes none, so whatever the flag
        /// selects is held by the view until the end call.
        /// </summary>
        void BeginScreenUpdate([MarshalAs(UnmanagedType.I1)] bool argValue);
        void EndScreenUpdate();
        void StartTransparent([MarshalAs(UnmanagedType.I1)] bool argModalMode);
        void StopTransparent();
        void DrawInverted([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject);
        void DrawJunction(TLocation argLocation, uint argColor, int argSize);
        /// <summary>
        /// Window handles and the device context cross as raw IntPtr values, which COM reference
        /// counting does not track.
        /// </summary>
        IntPtr GetHandle();
        IntPtr GetState_SchViewWindowHandle();
        void PaintNow(TMsg argMsg);
        void PresentToDC(IntPtr argDC, TRect argViewPort, int argX1, int argY1, int argX2, int argY2);
        void ReceiveNotification([In, MarshalAs(UnmanagedType.Interface)] INotification argNotification);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISubcircuitPlacer CreateSubcircuitPlacer([In, MarshalAs(UnmanagedType.Interface)] ISchComponent argComponent);
        int GetState_VerticalSysFontId();
        /// <summary>Moves the cursor one grid step (a big step when asked) and pans the view when it leaves it.</summary>
        void AutopanByArrowKeys(TCursorMove argDirection, [MarshalAs(UnmanagedType.I1)] bool argBigStep);
        /// <summary>The form that holds the view (its document, pop-up menu, help mode).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_GraphicalViewForm GetState_GraphicalViewFormInterface();
        /// <summary>How far the edited object may move from the cursor before the view pans: left, top, right, bottom.</summary>
        void SetState_MovableAreaMargin(int argLeft, int argTop, int argRight, int argBottom);
        void HidePopupHint();
        /// <summary>Draws (inverted) a covering's end across a harness bundle at the slope of its segment.</summary>
        void DrawInvertedBundleCover([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argBundle, double argSlope, TLocation argLocation);
    }
}
