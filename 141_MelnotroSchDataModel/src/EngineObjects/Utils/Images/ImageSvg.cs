/*
 * Wraps SVG data parsed once at construction and renders it through the SVG library's renderer,
 * scaled to the requested box. Size comes from the view box, or from the drawn bounds when the
 * view box is zero. Drawing with image attributes first goes through a transparent 32-bit bitmap.
 * Rotation is refused, and saving writes the raw bytes back out unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Numerics;
using Melnotro.Sch.DataModel.ImageCache;
using Rt_Schematic;
using Svg;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Images;

public class ImageSvg : ImageBase
{
    private readonly SvgDocument svg;

    public override bool IsLoaded => svg != null;

    /// <summary>
    /// A zero view box width falls back to the measured bounds; fractions are truncated.
    /// </summary>
    public override int Width => svg == null
        ? 0
        : svg.ViewBox.Width != 0
            ? (int) svg.ViewBox.Width
            : (int) svg.Bounds.Width;

    public override int Height => svg == null
        ? 0
        : svg.ViewBox.Height != 0
            ? (int) svg.ViewBox.Height
            : (int) svg.Bounds.Height;

    public override string GraphicClass => ImageUtils.Svg;

    public ImageSvg(ImageId imageId, Stream rawData, TRotationBy90 orientation) : base(imageId, rawData,
        orientation)
    {
        // Rewinds so that parsing starts at the first byte wherever the stream was left; a parse
        // failure throws out of the constructor.
        rawData.Position = 0;
        Transparent = true;

        svg = SvgDocument.Open<SvgDocument>(rawData);
    }

    /// <summary>
    /// Any exception while parsing counts as invalid; the stream position is left wherever parsing
    /// stopped.
    /// </summary>
    public static bool IsValidImageStream(Stream stream)
    {
        try
        {
            stream.Position = 0;
            SvgDocument.Open<SvgDocument>(stream);
            return true;
        }
        catch
        {
            return false;
        }
    }

    public override void Draw(Graphics g, int x, int y, int width, int height, out string errorMessage)
    {
        errorMessage = string.Empty;
        
        var origSize = svg.GetDimensions();

        using (var renderer = SvgRenderer.FromGraphics(g))
        {
            // SizeF dimensions make these float divisions: a 100-pixel target over a 50-unit
            // source scales by 2.
            renderer.ScaleTransform(width / origSize.Width, height / origSize.Height, MatrixOrder.Append);
            var bound = new GenericBoundable(0, 0, origSize.Width, origSize.Height);
            renderer.SetBoundable(bound);

            // Appended after the scale, so x and y are applied in device pixels and are not
            // scaled.
            renderer.TranslateTransform(x, y, MatrixOrder.Append);

            // Fixes the document at its natural size so that the renderer's scale alone decides
            // the final size.
            svg.Width = new SvgUnit(SvgUnitType.Pixel, origSize.Width);
            svg.Height = new SvgUnit(SvgUnitType.Pixel, origSize.Height);
            try
            {
                svg.Draw(renderer);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }
        }
    }

    protected override void Draw(Graphics g, int width, int height, ImageAttributes imageAttributes,
        out string errorMessage)
    {
        // Renders into an offscreen bitmap first so that the image attributes can be applied in
        // the final DrawImage.
        using (var bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
        using (var gbit = Graphics.FromImage(bmp))
        {
            gbit.Clear(Color.Transparent);
            Draw(gbit, 0, 0, width, height, out errorMessage);

            var srcRect = new Rectangle(0, 0, width, height);

            g.DrawImage(bmp, srcRect, 0, 0, width, height, GraphicsUnit.Pixel, imageAttributes);
        }
    }

    /// <summary>
    /// Enlarges small images for metafile printing by the longer side: under 1024 times 4 (800x600
    /// becomes 3200x2400), under 2048 times 3, under 4096 times 2, otherwise unchanged.
    /// </summary>
    protected override void CalcMetafilePrintSize(ref int width, ref int height)
    {
        if (Math.Max(width, height) < 1024)
        {
            width *= 4;
            height *= 4;
        }
        else if (Math.Max(width, height) < 2048)
        {
            width *= 3;
            height *= 3;
        }
        else if (Math.Max(width, height) < 4096)
        {
            width *= 2;
            height *= 2;
        }
    }

    protected override ImageId RotateInternal(TRotationBy90 rotation, out string errorMessage)
    {
        errorMessage = "Cannot rotate image with image/svg+xml format";
        return ImageId.Empty;
    }

    public override void SaveToStream(Stream buffer)
    {
        RawData.Position = 0;
        RawData.CopyTo(buffer);
    }
}
