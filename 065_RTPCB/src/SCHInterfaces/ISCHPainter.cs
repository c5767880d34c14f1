/*
 * Declares the schematic painter's COM contract, based on IUnknown. It holds view state such as
 * zoom factor and limits, virtual rect and world, clip rectangle, system font ids, surface colour
 * and drawing flags. It converts values and coordinates with the zoom-correct methods and draws
 * primitives and graphical objects, including inverted overlay drawing. It hit-tests through an
 * ISCHHitTester and exports to SVG or PNG. It presents to a window or device context and receives
 * notices when objects are added, updated or deleted. Member order defines the vtable and must not
 * change.
 */
using System;
using System.Runtime.InteropServices;

using rt_basic;
using RT_ClientServerInterface;
using RT_Graphics;
using Rt_Schematic;

namespace SCHInterfaces
{
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("3EE251F4-A9C8-4170-AD8C-036F244703C9")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISCHPainter
    {
        /// <summary>
        /// Colours here and in the drawing methods are plain uint values.
        /// </summary>
        uint GetState_SurfaceColor();
        TMyRect GetState_VirtualRect();
        TMyRect GetState_VirtualWorld();
        int GetState_HorizontalSysFontId();
        int GetState_VerticalSysFontId();
        double GetState_ZoomFactor();
        int GetState_FilteredObjectsBlend();
        double GetState_MinZoomFactor();
        double GetState_MaxZoomFactor();
        /// <summary>
        /// The clip rectangle is read as a Basic.TCoordRect but written as a TRect, so a value read
        /// here cannot be passed straight back to SetState_ClipRectangle or SetClipRectangle.
        /// </summary>
        Basic.TCoordRect GetState_ClipRectangle();
        void SetState_DisplaySelections([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_PaintWaterMark([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_Optimized([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_HorizontalSysFontId(int argValue);
        void SetState_VerticalSysFontId(int argValue);
        void SetState_FilteredObjectsBlend(int argValue);
        /// <summary>
        /// [In] on a struct passed by value means it is copied to the callee only and nothing is
        /// written back.
        /// </summary>
        void SetState_VirtualRect([In] TMyRect argRect);
        void SetState_ZoomFactor(double argZoom);
        void SetState_ClipRectangle([In] TRect argRect);
        void SetState_DrawFullDetail([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_DisplayErrors([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_PaintColorMode(Rt_Util.TPaintColorMode argValue);

        //// The argValue.x and argValue.y are offsetted. The painter will
        //// make it visible later.
        void SetState_ViewPortOffset([In] TLocation argValue);

        void SetState_SurfaceColor(uint argValue);

        /// <summary>
        /// Arguments run left, right, top, bottom, not the x1, y1, x2, y2 order used by
        /// SetVirtualRectOnRect and the drawing methods.
        /// </summary>
        void SetVirtualWorld(int argL, int argR, int argT, int argB);
        void FillScreenRect([In] TRect argRect,
                                                uint argStartColor, uint argEndColor);
        // returns true if virtual rect is modified
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetVirtualRectOnRect([In] TRect argPainterRect, int argX1, int argY1, int argX2, int argY2);

        /// <summary>
        /// Takes the object plus three one-byte bool flags, in the order they are declared.
        /// </summary>
        void Export_ToScreen_Show([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject, [MarshalAs(UnmanagedType.I1)] bool argllowHandles, [MarshalAs(UnmanagedType.I1)] bool argllowGuideLines, [MarshalAs(UnmanagedType.I1)] bool argIgnoreEnableDraw);
        void Export_ToScreen_Show_SelectedOnly([In, MarshalAs(UnmanagedType.Interface)] ISchDocument argDocument);

        /// <summary>
        /// Width and height are written back through the ref parameters, so callers pass variables
        /// and read them after the call.
        /// </summary>
        void GetStringWidthAndHeight(ref int argWidth, ref int argHeight, [In, MarshalAs(UnmanagedType.BStr)] string argS, int argFontId, [MarshalAs(UnmanagedType.I1)] bool argUseCurrentZoom);
        // for those strings that contain white characters on the lower parts of the chars (_,y)
        void GetStringWidthAndHeight(ref int argWidth, ref int argHeight, [In, MarshalAs(UnmanagedType.BStr)] string argS, int argFontId, [MarshalAs(UnmanagedType.I1)] bool argUseCurrentZoom, [MarshalAs(UnmanagedType.I1)] bool argIncludeExtent, [MarshalAs(UnmanagedType.I1)] bool argWithWhiteChars);
        /// <summary>
        /// The zoom-correct family works on single values, X and Y coordinates and float
        /// coordinates; ZoomCorrectRectangle rewrites its TRect in place through ref.
        /// </summary>
        int ZoomCorrectCoordX(int argX);
        int ZoomCorrectCoordY(int argY);
        int ZoomCorrect(int argX);
        int ReverseZoomCorrect(int argX);
        void SetClipRectangle([In] TRect argR);
        int ReverseZoomCorrectCoordX(int argX);
        int ReverseZoomCorrectCoordY(int argY);
        float ReverseZoomCorrectCoordXSingle(float argX);
        float ReverseZoomCorrectCoordYSingle(float argY);
        void ZoomCorrectRectangle(ref TRect argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPointOnHandle(int argHandleX, int argHandleY, TLocation argPoint);
        void Export_ToScreen_MiniView([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argDocument);
        /// <summary>
        /// Takes an ISCHHitTester along with the object and point; the tester's own
        /// GetState_HitTestResult has the same object-and-point shape.
        /// </summary>
        THitTestResult GetState_HitTestResult([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject, [In, MarshalAs(UnmanagedType.Interface)] ISCHHitTester argHitTester, int argX, int argY);

        /// <summary>
        /// Window and device-context handles are passed as raw IntPtr values, with no marshalling.
        /// </summary>
        void PresentToWnd(IntPtr argWnd);
        void PresentToDC(IntPtr argDC);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGeometryData2D GetGeometryData([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject);

        /// <summary>
        /// The updated notice also carries a group name as a BSTR; the added and deleted notices
        /// carry only the object.
        /// </summary>
        void ObjectUpdated([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject, [In, MarshalAs(UnmanagedType.BStr)] string argGroup);
        void ObjectAdded([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObj);
        void ObjectDeleted([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObj);
        /// <summary>
        /// Takes pen style and colour but, unlike DrawLine, no pen width.
        /// </summary>
        void DrawFixedWidthBox(int argX1, int argY1, int argX2, int argY2, TPenStyle argPenStyle, uint argPenColor);
        void SetState_InvertMode([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SetState_InvertMode and GetState_InvertMode hold the invert flag; this and the other
        /// inverted export methods draw single objects.
        /// </summary>
        void Export_ToScreen_Invert([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject);
        void InvertCursor(int argLastCursorX, int argLastCursorY, uint argColor, TCursorShape argCursorShape);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InvertMode();
        /// <summary>
        /// The segment index and the start and stop locations are passed by value; two one-byte
        /// flags follow.
        /// </summary>
        void Export_ToScreen_InvertedCutoutSegment([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject, int argSegmentIndex, TLocation argStart, TLocation argStop, [MarshalAs(UnmanagedType.I1)] bool argDrawBox, [MarshalAs(UnmanagedType.I1)] bool argDrawMarkers);
        // Drawing for debugging: paint location coordinate indicator and coordinates text
        void DrawDebugText([In] int argX, [In] int argY, [In] int argFontSize, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Rotation is a plain int and the location a TLocation, both passed by value.
        /// </summary>
        void Export_ToScreen_InvertedBundleCover([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject, int argRotation, TLocation argLocation);
        int GetScreenFontHeight(int argFontId);
        // Drawing in screen coordinates. Screen coordinates are relative to the
        // bitmap of the painter, where (0,0) is the top left corner on the bitmap
        void DrawGraphic_CenteredAboutLocation(int argX, int argY, IntPtr argGraphic);
        void ResetClipRectangle();
        void DrawHighlightedGridSpot(int argX, int argY);
        void DrawHighlightedLineSpot(int argX, int argY);
        void DrawHighlightedHotSpot(int argX, int argY);
        void DrawFocusRect([In] TRect argRect);
        void DrawLine(int argX1, int argY1, int argX2, int argY2, TPenStyle argPenStyle, int argPenWidth, uint argPenColor);
        /// <summary>
        /// Brush style is a plain int while pen style is the TPenStyle enum; the style effect is an
        /// in-only COM interface pointer.
        /// </summary>
        void DrawColoredBox(int argX1, int argY1, int argX2, int argY2, TPenStyle argPenStyle, int argBrushStyle, uint argPenColor, uint argBrushColor, int argPenWidth, [In(), MarshalAs(UnmanagedType.Interface)] IStyleEffect argStyleEffect);
        /// <summary>
        /// Uses the same pen and brush arguments as DrawColoredBox, with a centre and radius
        /// instead of corners and no style effect.
        /// </summary>
        void DrawColoredCircle(int argX, int argY, int argRadius, TPenStyle argPenStyle, int argBrushStyle, uint argPenColor, uint argBrushColor, int argPenWidth);
        void DrawWorkSpace([In(), MarshalAs(UnmanagedType.Interface)] IGraphicalObject argSheet);
        void DrawTemplate([In(), MarshalAs(UnmanagedType.Interface)] IGraphicalObject argTemplate);
        void DrawSelectedManualJunctionConnectionStatus([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObj);
        /// <summary>
        /// Three one-byte flags select which temporary groups to clear: inverted, cursor and
        /// overlay.
        /// </summary>
        void ClearTempGroups([MarshalAs(UnmanagedType.I1)] bool argInverted, [MarshalAs(UnmanagedType.I1)] bool argCursor, [MarshalAs(UnmanagedType.I1)] bool argOverlay);
        /// <summary>
        /// Each export takes the object and a target file name as a BSTR and returns void, so a
        /// failing HRESULT surfaces as an exception on the managed side.
        /// </summary>
        void Export_ToSvg([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject, [In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        void Export_ToMvSvg([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject, [In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        void Export_ToPng([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject, [In, MarshalAs(UnmanagedType.BStr)] string argFileName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DrawComments();

        void SetState_DrawComments([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DrawWorkspace();

        void SetState_DrawWorkspace([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The interface does not derive from IDisposable, so a using block will not call this;
        /// callers must invoke it directly.
        /// </summary>
        void DoDispose();
    }
}
