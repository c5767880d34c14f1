// The viewer's painter (SDFInterfaces.IPainter), which its interface hands the native graphical view
// (TSimViewInterface.CreatePainter) and which the drawing primitives (Draw.GvDrawPrimitives) draw
// through. Written from the interface and its callers on System.Drawing: coordinates in mils, scaled
// to the device by the scale factors (pixels per mil, from the display's dots per inch); it draws on
// the display context it is given, else on the window's, else on a bitmap of its view rectangle.
namespace SimView;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using rt_basic;
using SDFInterfaces;

/// <summary>
/// Keeps all drawing state itself (pen, brush, font and current point). Each call builds a fresh
/// GDI+ pen, brush or font and disposes it afterwards, so no GDI+ object outlives the call.
/// </summary>
public class TPainter : IPainter
{
    private bool doingRedraw;
    /// <summary>
    /// Pixels per mil. The value 96/1000 matches a 96 dpi display until SetScaling recomputes it
    /// from xDpi and yDpi.
    /// </summary>
    private double xScale = 96 / 1000.0, yScale = 96 / 1000.0;
    private int xDpi = 96, yDpi = 96;
    private IntPtr windowHandle, externalDC;
    /// <summary>
    /// The view rectangle is in device pixels. The canvas size in mils divides its width by xScale,
    /// so the default 1000 pixels at 0.096 give 10417 mils.
    /// </summary>
    private TRect viewRect = new TRect { Right = 1000, Bottom = 800 };
    private TRect clipRect;
    private uint penColor, brushColor = 0xFFFFFF, fontColor;
    private ushort penMode, penStyle;
    private int penWidth = 1, fontSize = 8, fontAngle;
    private TFontStyles fontStyle;
    private int curX, curY;
    /// <summary>
    /// Created on demand by Canvas and disposed by ReleaseGraphics whenever its target changes: the
    /// display context, the window or the view size.
    /// </summary>
    private Graphics graphics;
    private Bitmap bitmap;

    /// <summary>The picture drawn when no display context or window is given.</summary>
    public Bitmap Bitmap => bitmap;

    public bool GetProperty_DoingRedraw() => doingRedraw;
    public void SetProperty_DoingRedraw(bool argValue) => doingRedraw = argValue;
    public int GetProperty_CanvasWidth_Mils() => (int)Math.Round((viewRect.Right - viewRect.Left) / xScale);
    public int GetProperty_CanvasHeight_Mils() => (int)Math.Round((viewRect.Bottom - viewRect.Top) / yScale);
    public double GetProperty_XScaleFactor() => xScale;
    public void SetProperty_XScaleFactor(double argValue) => xScale = argValue;
    public double GetProperty_YScaleFactor() => yScale;
    public void SetProperty_YScaleFactor(double argValue) => yScale = argValue;

    public void SetupExternalDisplayContext(IntPtr argDC)
    {
        externalDC = argDC;
        // The old Graphics is dropped so the next drawing call binds to the new context. Any clip
        // set on the old Graphics is lost with it.
        ReleaseGraphics();
    }

    public void SetExternalDpi(int argXDpi, int argYDpi)
    {
        // The new dpi reaches the scale factors only after SetScaling is called.
        xDpi = argXDpi;
        yDpi = argYDpi;
    }

    public void ClearExternalDisplayContext()
    {
        externalDC = IntPtr.Zero;
        ReleaseGraphics();
    }

    public void SetWindowHandle(IntPtr argHandle)
    {
        windowHandle = argHandle;
        ReleaseGraphics();
    }

    public IntPtr GetWindowHandle() => windowHandle;

    public TRect SetViewRect(TRect argRect)
    {
        TRect old = viewRect;
        viewRect = argRect;
        clipRect = argRect;
        ReleaseGraphics();
        return old;
    }

    public TRect GetViewRect() => viewRect;

    public TRect SetClipRect(TRect argRect)
    {
        TRect old = clipRect;
        clipRect = argRect;
        // The clip is given in mils and applied to the current Graphics only. A later
        // ReleaseGraphics creates a new Graphics without it.
        Canvas.SetClip(ToPixels(argRect));
        return old;
    }

    public TRect GetClipRect() => clipRect;

    public uint SetPenColor(uint argColor) { uint old = penColor; penColor = argColor; return old; }
    public uint GetPenColor() => penColor;
    public ushort SetPenMode(ushort argMode) { ushort old = penMode; penMode = argMode; return old; }
    public int SetPenWidth(int argWidth) { int old = penWidth; penWidth = argWidth; return old; }
    public int GetPenWidth() => penWidth;
    public ushort SetPenStyle(ushort argStyle) { ushort old = penStyle; penStyle = argStyle; return old; }
    public uint SetBrushColor(uint argColor) { uint old = brushColor; brushColor = argColor; return old; }
    public uint GetBrushColor() => brushColor;
    public uint SetFontColor(uint argColor) { uint old = fontColor; fontColor = argColor; return old; }
    public int SetFontSize(int argSize) { int old = fontSize; fontSize = argSize; return old; }
    public TFontStyles SetFontStyle(TFontStyles argStyle) { TFontStyles old = fontStyle; fontStyle = argStyle; return old; }
    public int SetFontAngle(int argngle_Degrees) { int old = fontAngle; fontAngle = argngle_Degrees; return old; }

    public void ClearViewRect()
    {
        // Fills from the origin in pixels over the view rectangle's size, without converting
        // through the scale factors.
        using (var brush = new SolidBrush(ToColor(brushColor)))
            Canvas.FillRectangle(brush, 0, 0, viewRect.Right - viewRect.Left, viewRect.Bottom - viewRect.Top);
    }

    /// <summary>Pixels per mil from the display's (or the external context's) dots per inch.</summary>
    public void SetScaling()
    {
        // At 96 dpi this gives 0.096 pixels per mil, so 1000 mils (one inch) map to 96 pixels.
        xScale = xDpi / 1000.0;
        yScale = yDpi / 1000.0;
    }

    /// <summary>
    /// The draw routine is looked up by the primitive's viewable id. An id whose table entry is
    /// null draws nothing.
    /// </summary>
    public void Export_ToScreen_Paint(IPrimitive argPrimitive) =>
        Draw.GvDrawPrimitives[(int)argPrimitive.GetProperty_ViewablePrimitiveId()]?.Export_ToScreen_Paint(argPrimitive, this);

    public void Export_ToScreen_Update(IPrimitive argPrimitive, double argNewXPlotValue) =>
        Draw.GvDrawPrimitives[(int)argPrimitive.GetProperty_ViewablePrimitiveId()]?.Export_ToScreen_Update(argPrimitive, argNewXPlotValue, this);

    public void Export_ToScreen_HighLight(IPrimitive argPrimitive, bool argHide) =>
        Draw.GvDrawPrimitives[(int)argPrimitive.GetProperty_ViewablePrimitiveId()]?.Export_ToScreen_HighLight(argPrimitive, argHide, this);

    /// <summary>A wave's mark: its index in a small box at the point.</summary>
    public void DrawDesignationSymbol(int argnX, int argY, int argWaveIndex)
    {
        // Draws a circle 40 mils across, centred on the point, with the label offset up and to the
        // right. The label counts from 1, so wave index 0 shows 1.
        DoEllipse(argnX - 20, argY - 20, argnX + 20, argY + 20);
        DoTextOut(argnX + 25, argY - 25, (argWaveIndex + 1).ToString());
    }

    public void DrawRect(TRect argRect, ushort argPenStyle)
    {
        // The pen style is swapped only for this rectangle and then restored, so later lines keep
        // the caller's style.
        ushort old = SetPenStyle(argPenStyle);
        using (Pen pen = MakePen())
            Canvas.DrawRectangle(pen, ToPixels(argRect));
        SetPenStyle(old);
    }

    public void DoCircle(Basic.TPoint argTopLeft, int argDiameter) =>
        DoEllipse(argTopLeft.X, argTopLeft.Y, argTopLeft.X + argDiameter, argTopLeft.Y + argDiameter);

    public void DoEllipse(int argX1, int argY1, int argX2, int argY2)
    {
        using (Pen pen = MakePen())
            Canvas.DrawEllipse(pen, ToPixels(new TRect { Left = argX1, Top = argY1, Right = argX2, Bottom = argY2 }));
    }

    /// <summary>A pole: a cross in the box.</summary>
    public void DoPole(int argX1, int argY1, int argX2, int argY2)
    {
        DoMoveTo(argX1, argY1); DoLineTo(argX2, argY2);
        DoMoveTo(argX1, argY2); DoLineTo(argX2, argY1);
    }

    /// <summary>A zero: a circle in the box.</summary>
    public void DoZero(int argX1, int argY1, int argX2, int argY2) => DoEllipse(argX1, argY1, argX2, argY2);

    /// <summary>A triangle pointing up or down in the box, filled when highlighted.</summary>
    public void DrawWaveScrollArrow(TRect argR, BasicTypes.TScrollArrowDirection argDir, bool argHiLight)
    {
        Rectangle r = ToPixels(argR);
        int mid = r.Left + r.Width / 2;
        // Pointing up puts the apex at the top middle and the base along the bottom edge. Pointing
        // down mirrors that shape.
        Point[] points = argDir == BasicTypes.TScrollArrowDirection.eScrollUp
            ? new[] { new Point(r.Left, r.Bottom), new Point(r.Right, r.Bottom), new Point(mid, r.Top) }
            : new[] { new Point(r.Left, r.Top), new Point(r.Right, r.Top), new Point(mid, r.Bottom) };
        // Highlighted arrows are filled with the pen colour and others with the brush colour. The
        // outline always uses the pen.
        using (Pen pen = MakePen())
        using (var brush = new SolidBrush(ToColor(argHiLight ? penColor : brushColor)))
        {
            Canvas.FillPolygon(brush, points);
            Canvas.DrawPolygon(pen, points);
        }
    }

    public void DoTextOut(int argX, int argY, string argString)
    {
        using (Font font = MakeFont())
        using (var brush = new SolidBrush(ToColor(fontColor)))
        {
            GraphicsState state = Canvas.Save();
            // The origin is moved to the point and the rotation is applied there, so the angle
            // turns the text about its own start. The graphics state is saved and restored so the
            // transform does not affect later drawing.
            Canvas.TranslateTransform((float)(argX * xScale), (float)(argY * yScale));
            // GDI+ rotates clockwise on screen for positive angles, so the angle is negated to
            // turn the text counter-clockwise.
            Canvas.RotateTransform(-fontAngle);
            Canvas.DrawString(argString ?? string.Empty, font, brush, 0, 0, StringFormat.GenericTypographic);
            Canvas.Restore(state);
        }
    }

    /// <summary>
    /// The text is measured in pixels and divided by the scale factor, then rounded up so the width
    /// in mils is never smaller than the drawn text.
    /// </summary>
    public int GetTextWidth(string argString) => (int)Math.Ceiling(Measure(argString).Width / xScale);

    /// <summary>
    /// An empty string is measured as X, so the result is a line height and not zero.
    /// </summary>
    public int GetTextHeight(string argString) => (int)Math.Ceiling(Measure(string.IsNullOrEmpty(argString) ? "X" : argString).Height / yScale);

    public void DoNotUse_TrimToWidth_44() { }

    /// <summary>Cuts the text so it fits the width, ending it with "..." when cut.</summary>
    public void TrimToWidth(ref string argString, int argWidth)
    {
        if (string.IsNullOrEmpty(argString) || GetTextWidth(argString) <= argWidth)
            return;
        string text = argString;
        // Removes one character at a time until the text plus the ellipsis fits. If nothing fits,
        // the result is the ellipsis alone.
        while (text.Length > 0 && GetTextWidth(text + "...") > argWidth)
            text = text.Substring(0, text.Length - 1);
        argString = text + "...";
    }

    public void DoMoveTo(int argX, int argY)
    {
        curX = argX;
        curY = argY;
    }

    public void DoLineTo(int argX, int argY)
    {
        using (Pen pen = MakePen())
            Canvas.DrawLine(pen, (float)(curX * xScale), (float)(curY * yScale), (float)(argX * xScale), (float)(argY * yScale));
        // The end point becomes the current point, so consecutive DoLineTo calls draw a connected
        // polyline.
        DoMoveTo(argX, argY);
    }

    public void WriteStringWithinWidth(string argString, int argnX, int argY, int argMaxWidth)
    {
        string text = argString;
        TrimToWidth(ref text, argMaxWidth);
        DoTextOut(argnX, argY, text);
    }

    /// <summary>A cursor's tab: its label in a filled box above the point.</summary>
    public void DrawCursorTab(int argX, int argY, char argLabelChar)
    {
        string label = argLabelChar.ToString();
        // The box is the label's size plus 20 mils across and 10 mils down, centred on X with its
        // bottom edge at Y. The text is inset 10 mils from the left and 5 mils from the top.
        int w = GetTextWidth(label) + 20, h = GetTextHeight(label) + 10;
        TRect box = new TRect { Left = argX - w / 2, Top = argY - h, Right = argX + w / 2, Bottom = argY };
        DoFillRect(box);
        DrawRect(box, 0);
        DoTextOut(box.Left + 10, box.Top + 5, label);
    }

    public void DoFillRect(TRect argRect)
    {
        using (var brush = new SolidBrush(ToColor(brushColor)))
            Canvas.FillRectangle(brush, ToPixels(argRect));
    }

    public void DrawHorizontalCursorLine(int argnX1, int argnX2, int argY, int argYMin, int argYMax)
    {
        // A line whose Y lies outside the given band is not drawn at all.
        if (argY < argYMin || argY > argYMax)
            return;
        DoMoveTo(argnX1, argY);
        DoLineTo(argnX2, argY);
    }

    public void DrawVerticalCursorLine(int argY1, int argY2, int argnX)
    {
        DoMoveTo(argnX, argY1);
        DoLineTo(argnX, argY2);
    }

    /// <summary>The nine minor divisions of a linear X division starting at argnX.</summary>
    public void DrawLinearXMinorDivisions(int argnX, int argTop, int argBottom, int argDivWidth)
    {
        for (int i = 1; i < 10; i++)
        {
            // Multiplying before dividing keeps the integer steps even. A 250 mil division gives
            // lines at 25, 50 and so on up to 225.
            int x = argnX + argDivWidth * i / 10;
            DoMoveTo(x, argTop);
            DoLineTo(x, argBottom);
        }
    }

    public void DrawSelectionButton(TRect argRect, bool argSelected)
    {
        // A selected button is filled with the pen colour. The brush colour is restored before the
        // outline is drawn.
        uint old = SetBrushColor(argSelected ? penColor : brushColor);
        DoFillRect(argRect);
        SetBrushColor(old);
        DrawRect(argRect, 0);
    }

    /// <summary>The points are device pixels.</summary>
    public void PolyLine_Pixels(Basic.TPoint[] argPoints, int argCount)
    {
        // GDI+ DrawLines needs at least two points, so shorter input draws nothing.
        if (argCount < 2)
            return;
        // Only the first argCount entries are used. They are taken as pixels, without the mil
        // scaling that every other call applies.
        var points = new Point[argCount];
        for (int i = 0; i < argCount; i++)
            points[i] = new Point(argPoints[i].X, argPoints[i].Y);
        using (Pen pen = MakePen())
            Canvas.DrawLines(pen, points);
    }

    public void DrawSelectionRect(TRect argRect, ushort argPenStyle) => DrawRect(argRect, argPenStyle);

    public void FinalizeDrawSelectionRect() => Canvas.Flush();

    private Graphics Canvas
    {
        get
        {
            if (graphics != null)
                return graphics;
            // A given display context takes priority over the window handle. With neither, drawing
            // goes to an offscreen bitmap the size of the view rectangle, at least 1 by 1 pixel.
            if (externalDC != IntPtr.Zero)
                graphics = Graphics.FromHdc(externalDC);
            else if (windowHandle != IntPtr.Zero)
                graphics = Graphics.FromHwnd(windowHandle);
            else
            {
                // The previous bitmap is disposed here, so a picture fetched earlier through
                // Bitmap cannot be used once the Graphics is recreated.
                bitmap?.Dispose();
                bitmap = new Bitmap(Math.Max(1, viewRect.Right - viewRect.Left), Math.Max(1, viewRect.Bottom - viewRect.Top));
                graphics = Graphics.FromImage(bitmap);
            }
            return graphics;
        }
    }

    private void ReleaseGraphics()
    {
        graphics?.Dispose();
        graphics = null;
    }

    /// <summary>
    /// Each edge is scaled and rounded separately. A rectangle from 0 to 1000 mils at 0.096 becomes
    /// 0 to 96 pixels.
    /// </summary>
    private Rectangle ToPixels(TRect r) =>
        Rectangle.FromLTRB((int)Math.Round(r.Left * xScale), (int)Math.Round(r.Top * yScale), (int)Math.Round(r.Right * xScale), (int)Math.Round(r.Bottom * yScale));

    /// <summary>The host's colours: 0x00BBGGRR, system colours with the high bit set.</summary>
    private static Color ToColor(uint color)
    {
        uint rgb = PainterFunctions.ColorToRGB(color);
        // Of the converted value, the low byte becomes red, the next byte green and the third byte
        // blue. A converted 0x000000FF gives pure red.
        return Color.FromArgb((int)(rgb & 0xFF), (int)((rgb >> 8) & 0xFF), (int)((rgb >> 16) & 0xFF));
    }

    /// <summary>Pen styles as the host numbers them: solid, dash, dot, dash-dot, dash-dot-dot, none.</summary>
    private Pen MakePen()
    {
        // The width is in pixels and never below 1, so a zero width still draws a thin line.
        var pen = new Pen(ToColor(penColor), Math.Max(1, penWidth));
        switch (penStyle)
        {
            case 1: pen.DashStyle = DashStyle.Dash; break;
            case 2: pen.DashStyle = DashStyle.Dot; break;
            case 3: pen.DashStyle = DashStyle.DashDot; break;
            case 4: pen.DashStyle = DashStyle.DashDotDot; break;
            // Style 5 draws with a transparent pen, so the outline is invisible. Style 0 and any
            // unknown value draw a solid line.
            case 5: pen.Color = Color.Transparent; break;
        }
        return pen;
    }

    private Font MakeFont()
    {
        FontStyle style = FontStyle.Regular;
        // The style bits come from the first byte of the set's raw data. Missing data gives
        // regular text.
        byte bits = fontStyle.RawData != null && fontStyle.RawData.Length > 0 ? fontStyle.RawData[0] : (byte)0;
        if ((bits & (1 << (int)TFontStyle.fsBold)) != 0) style |= FontStyle.Bold;
        if ((bits & (1 << (int)TFontStyle.fsItalic)) != 0) style |= FontStyle.Italic;
        if ((bits & (1 << (int)TFontStyle.fsUnderline)) != 0) style |= FontStyle.Underline;
        if ((bits & (1 << (int)TFontStyle.fsStrikeOut)) != 0) style |= FontStyle.Strikeout;
        // Converts points to pixels: yScale times 1000 is pixels per inch, divided by 72 points
        // per inch. At 96 dpi, 8 points become about 10.7 pixels.
        return new Font(FontFamily.GenericSansSerif, Math.Max(1, fontSize) * (float)(yScale * 1000 / 72), style, GraphicsUnit.Pixel);
    }

    private SizeF Measure(string text)
    {
        // GenericTypographic drops GDI+'s extra padding, which matches the format DoTextOut draws
        // with.
        using (Font font = MakeFont())
            return Canvas.MeasureString(text ?? string.Empty, font, PointF.Empty, StringFormat.GenericTypographic);
    }
}
