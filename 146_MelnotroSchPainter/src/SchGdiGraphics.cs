/*
 * Translucent fills are drawn into a metafile as opaque fills placed between two GDI comment
 * records. The first record carries the fill's alpha and the second resets it to 255. Each
 * override falls through to the base implementation when the brush is fully opaque or when the
 * device context has turned out not to accept comments. The isMetafile flag is shared by all
 * overrides. It starts true and is cleared for good after the first failed GdiComment call, so
 * every later fill takes the plain path.
 */
using Melnotro.GeometryMaker;
using SharpDX.Mathematics.Interop;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace Melnotro.Sch.Painter;
public class SchGdiGraphics : GdiGraphics
{
    [DllImport("gdi32", EntryPoint = "GdiComment")]
    private static extern bool GdiComment(IntPtr dc, int size, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data);
    /// <summary>
    /// Payload passed to GdiComment. SetAlphaBrush overwrites its final byte with the alpha before
    /// each call, so the array contents change between calls.
    /// </summary>
    private byte[] setAlphaBrush = { 0x53, 0x65, 0x74, 0x41, 0x6c, 0x70, 0x68, 0x61, 0x42, 0x72, 0x75, 0x73, 0x68, 0x00, 0x00 };

    private IntPtr dc;
    /// <summary>
    /// Assumed true until a GdiComment call fails. SetAlphaBrush then turns it off, and the
    /// alpha-bracketing paths are no longer used.
    /// </summary>
    private bool isMetafile = true;

    public SchGdiGraphics(IntPtr dc) : base(dc) 
    {
        this.dc = dc; 
    }

    public override void FillEllipse(BrushInfo brush, float x, float y, float width, float height)
    {
        if (!isMetafile || brush.Color.A == 255)
        {
            base.FillEllipse(brush, x, y, width, height);
            return;
        }
        // Order matters: the alpha record goes first, then the fill with alpha forced to 255, then
        // the reset record. This brackets exactly one fill.
        SetAlphaBrush(brush.Color.A);
        base.FillEllipse(new BrushInfo(Color.FromArgb(255, brush.Color)), x, y, width, height);
        SetAlphaBrush(255);
    }

    public override void FillRectangle(BrushInfo brush, float x1, float y1, float x2, float y2)
    {
        if (!isMetafile || brush.Color.A == 255)
        {
            base.FillRectangle(brush, x1, y1, x2, y2);
            return;
        }
        SetAlphaBrush(brush.Color.A);
        base.FillRectangle(brush, x1, y1, x2, y2);
        SetAlphaBrush(255);
    }

    public override void FillRoundedRectangle(BrushInfo brush, float x1, float y1, float x2, float y2, float cornerXRadius, float cornerYRadius)
    {
        if (!isMetafile || brush.Color.A == 255)
        {
            base.FillRoundedRectangle(brush, x1, y1, x2, y2, cornerXRadius, cornerYRadius);
            return;
        }
        var fillBrush = brush;
        var radiusPoints = new PointF[] { new PointF(cornerXRadius, cornerYRadius) };
        // Converts the corner radii to device units. For example, radii of 0.5 under a scale of 4
        // become 2, which passes the test below and switches to the opaque brush. Radii that map
        // below 1 keep the translucent brush.
        Transform.TransformVectors(radiusPoints);
        if (radiusPoints[0].X >= 1 && radiusPoints[0].Y >= 1)
            fillBrush = new BrushInfo(System.Drawing.Color.FromArgb(255, brush.Color));
        SetAlphaBrush(brush.Color.A);
        base.FillRoundedRectangle(fillBrush, x1, y1, x2, y2, cornerXRadius, cornerYRadius);
        SetAlphaBrush(255);
    }

    public override void FillPolygons(BrushInfo brush, RawVector2[][] points, FillMode fillMode, ref IDisposable cacheItem)
    {
        if (!isMetafile || brush.Color.A == 255)
        {
            base.FillPolygons(brush, points, fillMode, ref cacheItem);
            return;
        }
        SetAlphaBrush(brush.Color.A);
        base.FillPolygons(new BrushInfo(Color.FromArgb(255, brush.Color)), points, fillMode, ref cacheItem);
        SetAlphaBrush(255);
    }

    private void SetAlphaBrush(byte value)
    {
        if (!isMetafile)
            return;
        setAlphaBrush[setAlphaBrush.Length - 1] = value;
        // A false return means the context does not take comments. No comments are sent afterwards
        // for the life of this object.
        if (!GdiComment(dc, setAlphaBrush.Length, setAlphaBrush))
        {
            isMetafile = false;
        }
    }
}
