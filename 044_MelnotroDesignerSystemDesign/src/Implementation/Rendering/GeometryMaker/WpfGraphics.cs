/*
 * Implements the 2D graphics interface by sending each call to one WPF DrawingContext. Pens are
 * converted through WpfPenInfo, and brushes become new solid-colour brushes. Images are converted
 * once through a PNG stream, and the result is kept in the caller's cache slot. Only PushTransform
 * changes the context's state, and disposing its result pops it again. Group, clip,
 * device-context, resize and transform-reset members do nothing, and MeasureString reports a zero
 * size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Numerics;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melnotro.Designer.SimulationGraphing.UI.Rendering;
using Melnotro.Designer.SystemDesign.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SystemDesign.Implementation.Rendering.GeometryMaker;
using Melnotro.Designer.SystemDesign.UI.Graphics.Colors;
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;
using Melnotro.GeometryMaker.Implementation;
using Melnotro.IdentityKeys.Providers;
using SharpDX.Mathematics.Interop;
using Brush = System.Windows.Media.Brush;
using Color = System.Windows.Media.Color;
using FontFamily = System.Windows.Media.FontFamily;
using Matrix = System.Drawing.Drawing2D.Matrix;
using Pen = System.Windows.Media.Pen;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace Melnotro.Designer.SystemDesign.Implementation.Rendering.GeometryMaker;
using Math = System.Math;

/// <summary>
/// Drawing using Windows Presentation Foundation
/// </summary>
internal class WpfGraphics : I2DGraphics
{
    /// <summary>
    /// Every shape, image and text goes into this context. Pushed transforms stay on it until their
    /// disposables are disposed.
    /// </summary>
    private readonly DrawingContext drawingContext;

    public WpfGraphics(DrawingContext drawingContext)
    {
        this.drawingContext = drawingContext;
    }

    private Brush ConvertBrush(BrushInfo brush)
    {
        // Copies the ARGB channels into a new brush on every call.
        return new SolidColorBrush{Color = Color.FromArgb(brush.Color.A, brush.Color.R, brush.Color.G, brush.Color.B)};
    }

    private Pen ConvertPen(PenInfo pen)
    {
        return WpfPenInfo.ToWpfPen(pen);
    }

    public bool? ForcedAntiAliasing { get; set; }

    public void BeginGroup(GeometryItemsGroup geometryGroup, string parameters)
    {
    }

    public void DrawArc(PenInfo pen, float centerX, float centerY, float width, float height, float startAngle, float endAngle, ref IDisposable cacheItem)
    {
        var geometry = new StreamGeometry();
        using (var ctx = geometry.Open())
        {
            // The start and end points lie on the ellipse with radii of half the width and height,
            // at the given angles.
            RawVector2 start = GeometryUtils.GetRawVector2FromAngleForEllipse(centerX, centerY, width / 2, height / 2, startAngle);
            // The figure is neither filled nor closed, so only the arc stroke is drawn.
            ctx.BeginFigure(new Point(start.X, start.Y), false, false);

            RawVector2 finish= GeometryUtils.GetRawVector2FromAngleForEllipse(centerX, centerY, width / 2, height / 2, endAngle);

            // The sweep is normalised to 0–360 to choose the large arc. For example, from 30 to
            // 270 gives 240, a large arc, while from 270 to 30 gives (−240+360)%360 = 120, a small
            // one. The arc always runs clockwise.
            var isLargeArc = ((endAngle - startAngle) + 360) % 360 > 180;

            ctx.ArcTo(new Point(finish.X, finish.Y), new Size(width/2, height/2), 0, isLargeArc, SweepDirection.Clockwise, true, true);
        }

        drawingContext.DrawGeometry(
            null,
            ConvertPen(pen),
            geometry);
    }

    public void DrawEllipse(PenInfo pen, float x, float y, float width, float height)
    {
        // The x and y values are used as the ellipse's centre, not its top-left corner.
        drawingContext.DrawEllipse(null, ConvertPen(pen), new Point(x, y), width/2, height/2);
    }

    /// <summary>
    /// A slot that already holds a BitmapCacheItem is returned as is, whatever image is passed in,
    /// so one slot must belong to one image. Otherwise the image is encoded to PNG in memory and
    /// decoded with OnLoad, which reads the whole stream before it is disposed. The result is
    /// stored back into the slot.
    /// </summary>
    private BitmapCacheItem GetImageCacheItem(Image image, ref IDisposable cacheItem)
    {
        if (cacheItem is not BitmapCacheItem cachedImage)
        {
            using var stream = new System.IO.MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            stream.Position = 0;

            var wpfImage = new BitmapImage();
            wpfImage.BeginInit();
            wpfImage.StreamSource = stream;
            wpfImage.CacheOption = BitmapCacheOption.OnLoad;
            wpfImage.EndInit();

            cachedImage = new BitmapCacheItem(wpfImage);
            cacheItem = cachedImage;
        }

        return cachedImage;
    }

    public void DrawImage(Image image, float x, float y, float width, float height, float alpha, ref IDisposable cacheItem)
    {
        var imageCacheItem = GetImageCacheItem(image, ref cacheItem);
        drawingContext.DrawImage(imageCacheItem.Image, new Rect(x, y, width, height));
    }

    public void DrawImage(Image image, RawRectangleF source, RawRectangleF dest, float alpha, ref IDisposable cacheItem)
    {
        var imageCacheItem = GetImageCacheItem(image, ref cacheItem);
        // Width and height are absolute differences, so reversed edges never give the negative
        // size that Rect rejects.
        drawingContext.DrawImage(imageCacheItem.Image, new Rect(dest.Left, dest.Top, Math.Abs(dest.Right - dest.Left), Math.Abs(dest.Top - dest.Bottom)));
    }

    public void DrawLine(PenInfo pen, float x1, float y1, float x2, float y2)
    {
        drawingContext.DrawLine(ConvertPen(pen), new Point(x1, y1), new Point(x2, y2));
    }

    public void DrawLines(PenInfo pen, RawVector2[] points)
    {
        var wpfPen = ConvertPen(pen);
        // Draws one segment between each pair of neighbouring points. An array with fewer than two
        // points draws nothing.
        for (var i = 1; i < points.Length; i++)
        {
            drawingContext.DrawLine(wpfPen, new Point(points[i-1].X, points[i-1].Y), new Point(points[i].X, points[i].Y));
        }
    }

    public void DrawLines(PenInfo pen, RawVector2[] points, ref IDisposable cacheItem)
    {
        DrawLines(pen, points);
    }

    public void DrawPolygons(PenInfo pen, RawVector2[][] points, ref IDisposable cacheItem)
    {
        var wpfPen = ConvertPen(pen);
        for (var i=0; i<points.Length; i++)
        {
            // Polygons with fewer than two points are skipped. For the rest, the closing edge from
            // the last point to the first is drawn first, so a triangle gives three lines.
            if (points[i].Length > 1)
            {
                drawingContext.DrawLine(wpfPen, new Point(points[i][0].X, points[i][0].Y), new Point(points[i][^1].X, points[i][^1].Y));
                for (var k = 1; k < points[i].Length; k++)
                {
                    drawingContext.DrawLine(wpfPen, new Point(points[i][k - 1].X, points[i][k - 1].Y), new Point(points[i][k].X, points[i][k].Y));
                }
            }
        }
    }

    public void DrawRectangle(PenInfo pen, float x1, float y1, float x2, float y2)
    {
        // Rect built from two points takes whichever corners are smaller, so the corner order does
        // not matter.
        drawingContext.DrawRectangle(null, ConvertPen(pen), new Rect(new Point(x1, y1), new Point(x2, y2)));
    }

    public void DrawRoundedRectangle(PenInfo pen, float x1, float y1, float x2, float y2, float cornerXRadius, float cornerYRadius)
    {
        drawingContext.DrawRoundedRectangle(null, ConvertPen(pen), new Rect(new Point(x1, y1), new Point(x2, y2)), cornerXRadius, cornerYRadius);
    }

    private Typeface ConvertFont(FontInfo info)
    {
        var fontStyle = info.Italic ? FontStyles.Italic : FontStyles.Normal;
        var fontWeight = info.Bold ? FontWeights.Bold : FontWeights.Normal;
        return new Typeface(new FontFamily(info.FontName), fontStyle, fontWeight, FontStretches.Normal);
    }

    FormattedText GetFormattedText(string s, FontInfo font, BrushInfo brush)
    {
        // Text uses the current culture, left-to-right flow, and the font's transformed size.
        var formattedText = new FormattedText(s, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, ConvertFont(font), font.TransformedSize, ConvertBrush(brush), Melnotro.Controls.Wpf.DragDropSupport.DpiHelper.DpiX);

        // A decoration collection is only built when underline or strikeout is requested.
        if (font.Underline || font.Strikout)
        {
            var decorations = new TextDecorationCollection();
            if (font.Underline)
                decorations.Add(System.Windows.TextDecorations.Underline);

            if (font.Strikout)
                decorations.Add(System.Windows.TextDecorations.Strikethrough);

            formattedText.SetTextDecorations(decorations);
        }

        return formattedText;
    }

    public void DrawString(string s, FontInfo font, BrushInfo brush, float x, float y, ref IDisposable cacheItem)
    {
        var formattedText = GetFormattedText(s, font, brush);

        if (font.TransformedRotation != 0)
        {
            // The rotation turns about the text anchor point. The finally block pops the transform
            // even if drawing fails, which keeps pushes and pops balanced.
            drawingContext.PushTransform(new RotateTransform(font.TransformedRotation, x, y));

            try
            {
                drawingContext.DrawText(formattedText, new Point(x, y));
            }
            finally
            {
                drawingContext.Pop();
            }
        }
        else
        {
            drawingContext.DrawText(formattedText, new Point(x, y));
        }
    }

    public void EndDraw()
    {
    }

    public void EndGroup()
    {
    }

    public void FillEllipse(BrushInfo brush, float x, float y, float width, float height)
    {
        drawingContext.DrawEllipse(ConvertBrush(brush), null, new Point(x, y), width / 2, height / 2);
    }

    public void FillPolygons(BrushInfo brush, RawVector2[][] points, System.Drawing.Drawing2D.FillMode fillMode, ref IDisposable cacheItem)
    {
        var geometry = new StreamGeometry();
        // All polygons go into one geometry and are filled with a single DrawGeometry call.
        using (var streamingGeometry = geometry.Open())
        {
            for (var i=0; i<points.Length; i++)
            {
                // Figures with fewer than three points are skipped. Every other figure is filled
                // and closed back to its first point.
                if (points[i].Length > 2)
                {
                    streamingGeometry.BeginFigure(new Point(points[i][0].X, points[i][0].Y), true, true);
                    for (var k = 1; k < points[i].Length; k++)
                    {
                        streamingGeometry.LineTo(new Point(points[i][k].X, points[i][k].Y), true, true);
                    }
                }
            }
        }
        drawingContext.DrawGeometry(ConvertBrush(brush), null, geometry);
    }

    public void FillRectangle(BrushInfo brush, float x1, float y1, float x2, float y2)
    {
        drawingContext.DrawRectangle(ConvertBrush(brush), null, new Rect(new Point(x1, y1), new Point(x2, y2)));
    }

    public void FillRoundedRectangle(BrushInfo brush, float x1, float y1, float x2, float y2, float cornerXRadius, float cornerYRadius)
    {
        drawingContext.DrawRoundedRectangle(ConvertBrush(brush), null, new Rect(new Point(x1, y1), new Point(x2, y2)), cornerXRadius, cornerYRadius);
    }

    public nint GetDC()
    {
        // No native device context is available, so a zero handle is returned.
        return IntPtr.Zero;
    }

    public void HandleResize()
    {
    }

    public SizeF MeasureString(string text, FontInfo font)
    {
        // Callers always get a 0×0 size here.
        return new SizeF();
    }

    public IDisposable PushClip(float x1, float y1, float x2, float y2)
    {
        // No clip is pushed, so the returned disposable does nothing and no pop is needed.
        return new EventDisposible(()=>{});
    }

    public IDisposable PushTransform(Matrix3x2 transform)
    {
        // M11–M22 carry the linear part and M31/M32 the translation of the affine matrix.
        var matrixTransform = new System.Windows.Media.MatrixTransform(transform.M11, transform.M12, transform.M21, transform.M22, transform.M31, transform.M32);
        drawingContext.PushTransform(matrixTransform);
        // Disposing pops the transform, so these disposables must be disposed in reverse order of
        // pushing.
        return new EventDisposible(()=> drawingContext.Pop());
    }

    public void ReleaseDC()
    {
    }

    public void ResetClip()
    {
    }

    public void ResetTransform()
    {
    }

    public void SetClip(float x1, float y1, float x2, float y2)
    {
    }

    public void SetTransform(Matrix transform)
    {
    }

    public void StartDraw()
    {
    }
}
