/*
 * Wraps encoded image bytes in a GDI+ Image so they can be drawn, turned into a new cached image,
 * or written back unchanged. Drawing and rotation use the decoded Picture, while SaveToStream
 * copies the original RawData bytes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Melnotro.Sch.DataModel.ImageCache;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Extensions;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Images;

/// <summary>
/// A raster picture (bitmap, JPEG, GIF, PNG) or metafile that GDI+ reads; a turned bitmap is a
/// new picture in the image cache.
/// </summary>
public class ImageBmp : ImageBase
{
    public Image Picture { get; }

    public override bool IsLoaded => Picture != null;

    public override bool IsBitmap => true;

    public override string GraphicClass => ImageUtils.Bitmap;

    public override int Width => Picture?.Width ?? 0;

    public override int Height => Picture?.Height ?? 0;

    public ImageBmp(ImageId imageId, Stream rawData, TRotationBy90 orientation) : base(imageId, rawData, orientation)
    {
        // RawData must be a MemoryStream or the cast throws. Decoding from a fresh copy of its
        // bytes leaves RawData's position alone and gives GDI+ a stream of its own for the Image's
        // lifetime.
        Picture = Image.FromStream(new MemoryStream(((MemoryStream)RawData).ToArray()));
    }

    public override void Draw(Graphics g, int x, int y, int width, int height, out string errorMessage)
    {
        // Failures come back as the exception message instead of being thrown, and an empty
        // message means the draw succeeded.
        errorMessage = string.Empty;
        try
        {
            g.DrawImage(Picture, x, y, width, height);
        }
        catch (Exception e)
        {
            errorMessage = e.Message;
        }
    }

    protected override void Draw(Graphics g, int width, int height, ImageAttributes imageAttributes, out string errorMessage)
    {
        errorMessage = string.Empty;
        try
        {
            // The whole picture, measured in pixels, is scaled into a width-by-height box at the
            // origin with imageAttributes applied.
            g.DrawImage(Picture, new Rectangle(0, 0, width, height), 0, 0, Width, Height, GraphicsUnit.Pixel, imageAttributes);
        }
        catch (Exception e)
        {
            errorMessage = e.Message;
        }
    }

    /// <summary>
    /// Turns a copy of the picture anticlockwise by the rotation and caches it as a PNG of the
    /// picture's class.
    /// </summary>
    protected override ImageId RotateInternal(TRotationBy90 rotation, out string errorMessage)
    {
        // Only the Bitmap copy is rotated, so Picture itself never changes.
        using (var rotated = new Bitmap(Picture))
        using (var ms = new MemoryStream())
        {
            rotated.RotateFlip(rotation switch
            {
                TRotationBy90.eRotate90 => RotateFlipType.Rotate270FlipNone,
                TRotationBy90.eRotate180 => RotateFlipType.Rotate180FlipNone,
                _ => RotateFlipType.Rotate90FlipNone,
            });
            rotated.Save(ms, ImageFormat.Png);
            // Rewinds so the cache reads the PNG from its first byte. A null result from the cache
            // yields ImageId.Empty.
            ms.Position = 0;
            return ImageCache.ImageCache.Instance.GetImage(ms, GraphicClass, Orientation.RotateLeft(rotation), out errorMessage)?.ImageId ?? ImageId.Empty;
        }
    }

    public override void SaveToStream(Stream buffer)
    {
        // Rewinding lets repeated saves write all the original bytes.
        RawData.Position = 0;
        RawData.CopyTo(buffer);
    }

    public override void Dispose()
    {
        Picture?.Dispose();
        base.Dispose();
    }
}
