using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace SDFInterfaces
{
    /// <summary>
    /// Drawing surface for charts. The target is a window or bitmap handle, or an external device
    /// context when the handle is 0. Member order is the vtable order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("EC0A7F38-11CE-4CBE-9806-0F5DC2DF834E")]
    public interface IPainter
    {
        /// <summary>
        /// True while a full redraw is in progress.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool  GetProperty_DoingRedraw();
        void  SetProperty_DoingRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Canvas size in mils, thousandths of an inch, independent of device DPI.
        /// </summary>
        int   GetProperty_CanvasWidth_Mils();
        int   GetProperty_CanvasHeight_Mils();
        /// <summary>
        /// Scale factors map chart coordinates to device pixels; SetScaling applies them.
        /// </summary>
        double GetProperty_XScaleFactor();
        void  SetProperty_XScaleFactor(double argValue);
        double GetProperty_YScaleFactor();
        void  SetProperty_YScaleFactor(double argValue);

        /// <summary>
        /// Sets external display device context.
        /// </summary>
        void SetupExternalDisplayContext(IntPtr argDC);
        /// <summary>
        /// Sets external DPI in x and y direction.
        /// </summary>
        void SetExternalDpi(int argXDpi, int argYDpi);
        /// <summary>
        /// Clears external display device context.
        /// </summary>
        void ClearExternalDisplayContext();

        /// <summary>
        /// Sets a Win handle for the painter to use as a canvas. Either a window handle or a bitmap
        /// handle is expected. For external display context to be used, the handle should be 0.
        /// </summary>
        void SetWindowHandle(IntPtr argHandle);

        /// <summary>
        /// Returns the handle that was set to be used as the canvas.
        /// </summary>
        IntPtr GetWindowHandle();
        /// <summary>
        /// Sets a rectangle on a drawing device (window or bitmap, or external device context)
        /// that is reserved for drawing. Depending on system mode, may be adjusted to avoid
        /// drawing on system decorations such as scroll bars. Returns the view rectangle actually
        /// set.
        /// </summary>
        TRect SetViewRect(TRect argRect);
        /// <summary>
        /// Gets the view rectangle of the canvas.
        /// </summary>
        TRect GetViewRect();

        /// <summary>
        /// Clips the drawing to the given screen rectangle. This method should be used to confine
        /// output to a subset of the window region (this saves time as well for some things, but
        /// that's not the main reason). Everything drawn outside the clip rectangle will not get
        /// drawn. Actual clipping rectangle is returned.
        /// </summary>
        TRect SetClipRect(TRect argRect);
        /// <summary>
        /// Clip rectangle actually in effect, which may differ from the one requested.
        /// </summary>
        TRect GetClipRect();
        /// <summary>
        /// Sets pen color for subsequent drawing. Returns the old pen color.
        /// </summary>
        uint  SetPenColor(uint argColor);
        /// <summary>
        /// Returns the current pen color.
        /// </summary>
        uint  GetPenColor();
        /// <summary>
        /// Setters here return the previous value so callers can restore it afterwards.
        /// </summary>
        ushort SetPenMode(ushort argMode);

        /// <summary>
        /// Returns the previous width, as the other setters do.
        /// </summary>
        int    SetPenWidth(int argWidth);
        int    GetPenWidth();
        ushort SetPenStyle(ushort argStyle);
        uint  SetBrushColor(uint argColor);
        uint  GetBrushColor();
        uint  SetFontColor(uint argColor);
        int   SetFontSize(int argSize);
        TFontStyles SetFontStyle(TFontStyles argStyle);
        /// <summary>
        /// Angle of text in whole degrees.
        /// </summary>
        int           SetFontAngle(int argngle_Degrees);
        void  ClearViewRect();
        void  SetScaling();
        /// <summary>
        /// Export_ methods draw a primitive onto the screen canvas.
        /// </summary>
        void  Export_ToScreen_Paint([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive);
        /// <summary>
        /// argNewXPlotValue is the X position in plot values, not in pixels.
        /// </summary>
        void  Export_ToScreen_Update([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                                     double argNewXPlotValue);
        /// <summary>
        /// argHide true removes the highlight instead of drawing it.
        /// </summary>
        void  Export_ToScreen_HighLight([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                                        [MarshalAs(UnmanagedType.I1)] bool argHide);
        /// <summary>
        /// Draws the symbol that marks the wave at argWaveIndex.
        /// </summary>
        void  DrawDesignationSymbol(int argnX, int argY, int argWaveIndex);

        /// <summary>
        /// argPenStyle applies to this rectangle only.
        /// </summary>
        void  DrawRect(TRect argRect, ushort argPenStyle);
        /// <summary>
        /// Circle given by its top-left corner and diameter, not by its centre.
        /// </summary>
        void  DoCircle(Basic.TPoint argTopLeft, int argDiameter);
        /// <summary>
        /// Ellipse bounded by the two corner points.
        /// </summary>
        void  DoEllipse(int argX1, int argY1, int argX2, int argY2);
        /// <summary>
        /// Pole and zero markers drawn within the given box.
        /// </summary>
        void  DoPole(int argX1, int argY1, int argX2, int argY2);
        void  DoZero(int argX1, int argY1, int argX2, int argY2);

        /// <summary>
        /// argHiLight draws the arrow highlighted.
        /// </summary>
        void  DrawWaveScrollArrow(TRect argR, BasicTypes.TScrollArrowDirection argDir,
                                  [MarshalAs(UnmanagedType.I1)] bool argHiLight);
        /// <summary>
        /// Text strings cross as BSTR.
        /// </summary>
        void  DoTextOut(int argX, int argY, [MarshalAs(UnmanagedType.BStr)] string argString);
        int   GetTextWidth([MarshalAs(UnmanagedType.BStr)] string argString);
        int   GetTextHeight([MarshalAs(UnmanagedType.BStr)] string argString);
        /// <summary>
        /// Name marks this slot as not for use; it stays to keep later slots in place.
        /// </summary>
        void  DoNotUse_TrimToWidth_44();
        void  DoMoveTo(int argX, int argY);
        void  DoLineTo(int argX, int argY);
        void  WriteStringWithinWidth([MarshalAs(UnmanagedType.BStr)] string argString,
                                     int argnX, int argY, int argMaxWidth);

        // Methods to support custom drawing methods
        void  DrawCursorTab(int argX, int argY, char argLabelChar);
        /// <summary>
        /// Fills with the current brush colour.
        /// </summary>
        void  DoFillRect(TRect argRect);
        /// <summary>
        /// argYMin and argYMax bound the cursor line vertically.
        /// </summary>
        void  DrawHorizontalCursorLine(int argnX1, int argnX2, int argY, int argYMin, int argYMax);
        void  DrawVerticalCursorLine(int argY1, int argY2, int argnX);
        /// <summary>
        /// Minor divisions of width argDivWidth between argTop and argBottom.
        /// </summary>
        void  DrawLinearXMinorDivisions(int argnX, int argTop, int argBottom, int argDivWidth);
        /// <summary>
        /// argSelected draws the button in its pressed state.
        /// </summary>
        void  DrawSelectionButton(TRect argRect, [MarshalAs(UnmanagedType.I1)] bool argSelected);
        /// <summary>
        /// Only the first argCount points are drawn, in pixels.
        /// </summary>
        void  PolyLine_Pixels([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] Basic.TPoint[] argPoints, int argCount);

        /// <summary>
        /// Call FinalizeDrawSelectionRect when the selection drag ends.
        /// </summary>
        void  DrawSelectionRect(TRect argRect, ushort argPenStyle);
        /// <summary>
        /// Ends drawing of the selection rectangle begun by DrawSelectionRect.
        /// </summary>
        void  FinalizeDrawSelectionRect();

    }   // IPainter
}   // SDFInterfaces
