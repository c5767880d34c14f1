/*
 * Holds one image's rectangle in transformed coordinates and paints the image through the
 * graphics' device context, either as a metafile or with a plain HDC draw. The constructor maps
 * both corners through the world transform and sorts them, and CalcBounds reports the sorted
 * corners. Draw renders through a temporary bitmap when no device context is available. When a
 * draw throws, the message is stored, drawn as text in place of the image and logged. Until
 * ClearCache empties the stored message, later Draw calls show that text and do not retry the
 * image.
 */
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;

using NLog;

using SCHInterfaces;

using SharpDX.Mathematics.Interop;

using System;
using System.Drawing;

namespace Melnotro.Sch.Painter;

public class SchImageGeometryItem : GeometryItemBase
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private ISchImage image;
    private float x1;
    private float y1;
    private float x2;
    private float y2;
    private Rt_Util.TPaintColorMode colorMode;

    private IDisposable textCacheItem;
    private string errorString;
    private FontInfo errorFont;
    private BrushInfo errorBrush;

    public SchImageGeometryItem(ISchImage image, FontInfo errorFont, BrushInfo errorBrush,
        double x1, double y1, double x2, double y2, IDrawTransform worldTransform,
        Rt_Util.TPaintColorMode colorMode)
    {
        this.image = image;
        this.colorMode = colorMode;
        double dx1 = x1;
        double dy1 = y1;
        worldTransform.ApplyCoordXY(ref dx1, ref dy1);
        double dx2 = x2;
        double dy2 = y2;
        worldTransform.ApplyCoordXY(ref dx2, ref dy2);
        // Sorting keeps x1 <= x2 and y1 <= y2 even when the transform flips an axis. For example,
        // transformed y values of 40 and 10 are stored as y1 = 10 and y2 = 40.
        this.x1 = (float)Math.Min(dx1, dx2);
        this.y1 = (float)Math.Min(dy1, dy2);
        this.x2 = (float)Math.Max(dx1, dx2);
        this.y2 = (float)Math.Max(dy1, dy2);

        errorString = string.Empty;
        this.errorFont = errorFont;
        this.errorBrush = errorBrush;
    }

    public bool IsMetaFile { get; set; }
    public bool IsPdfExport { get; set; }

    /// <summary>
    /// Math.Round defaults to rounding half to even, so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    private int Round(float x) { return (int)Math.Round(x); }

    private void DrawWithBitmap(I2DGraphics graphics)
    {
        int imageWidthGlobal = 0;
        int imageHeightGlobal = 0;
        image.GetImageOriginalSize(ref imageWidthGlobal, ref imageHeightGlobal);
        // The bitmap is sized to the image's native pixels and scaled into the rectangle by
        // DrawImage. A zero size makes the Bitmap constructor throw, and Draw catches that as an
        // error.
        using (Bitmap bitmap = new Bitmap(imageWidthGlobal, imageHeightGlobal))
        {
            using (Graphics dstg = Graphics.FromImage(bitmap))
            {
                IntPtr dstDC = dstg.GetHdc();
                try
                {
                    if (IsMetaFile)
                        image.DrawToMetafileHDC(dstDC, 0, 0, bitmap.Width, bitmap.Height, colorMode,
                            graphics is SchGdiGraphics && IsPdfExport);
                    else
                        image.DrawToHDC(dstDC, 0, 0, bitmap.Width, bitmap.Height, colorMode);
                }
                finally
                {
                    // Runs in finally so the HDC is returned even when the image draw throws,
                    // before the Graphics is disposed.
                    dstg.ReleaseHdc(dstDC);
                }
            }
            IDisposable cacheItem = null;
            graphics.DrawImage(bitmap, x1, y1, x2 - x1, y2 - y1, 1, ref cacheItem);
            // The bitmap is discarded right after this call, so the cache item is disposed at once
            // and not kept.
            cacheItem?.Dispose();
        }
    }

    public override void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
    {
        IntPtr dstDC = graphics.GetDC();
        try
        {
            if (errorString.Length > 0)
            {
                DrawError(graphics);
            }
            else
            {
                if (dstDC == IntPtr.Zero)
                {
                    DrawWithBitmap(graphics);
                }
                else
                {
                    if (IsMetaFile)
                        image.DrawToMetafileHDC(dstDC, Round((x1 - drawRect.Left) * zoom), Round((y1 - drawRect.Top) * zoom),
                            Round((x2 - x1) * zoom), Round((y2 - y1) * zoom), colorMode, 
                            graphics is SchGdiGraphics && IsPdfExport);
                    else
                        image.DrawToHDC(dstDC, Round((x1 - drawRect.Left) * zoom), Round((y1 - drawRect.Top) * zoom),
                            Round((x2 - x1) * zoom), Round((y2 - y1) * zoom), colorMode);
                }
            }
        }
        catch (Exception exc)
        {
            // A non-empty errorString makes later Draw calls skip the image and draw this text
            // instead.
            errorString = string.Format("SchImageGeometryItem.Draw error: {0}", exc.Message);
            DrawError(graphics);
            Logger.Error(errorString);
        }
        finally
        {
            // Runs on every path, including when GetDC returned zero.
            graphics.ReleaseDC();
        }
    }
    private void DrawError(I2DGraphics graphics) 
    {
        graphics.DrawString(errorString, errorFont, errorBrush, x1, y1, ref textCacheItem);
    }

    public override void Dispose()
    {
        ClearCache();
        image = null;
    }

    public override void MakeTransparent(byte alpha)
    {
    }

    public override void ClearCache() 
    {
        // Emptying the message lets the next Draw try the image again. The text cache is disposed
        // because the error text it held is now stale.
        errorString = string.Empty;
        errorFont?.ClearCache();
        errorBrush?.ClearCache();
        textCacheItem?.Dispose();
        textCacheItem = null;
    }

    protected override void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2)
    {
        x1 = this.x1;
        x2 = this.x2;
        y1 = this.y1;
        y2 = this.y2;
    }
}
