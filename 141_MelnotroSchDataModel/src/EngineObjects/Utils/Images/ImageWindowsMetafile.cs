/*
 * Handles metafile images, which are drawn through a rotating graphics transform rather than by
 * rotating pixels. The rotation given at construction drives that transform and swaps the reported
 * width and height for quarter turns. Rotating builds a copy of the raw data whose last byte holds
 * the new rotation and asks the image cache for that data. Saving strips that trailing byte before
 * copying out, then puts it back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.ImageCache;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Images;

public class ImageWindowsMetafile : ImageBmp
{
    /// <summary>
    /// Rotation used by PrepareToDraw; it is set once from the constructor's orientation.
    /// </summary>
    private TRotationBy90 internalRotation;

    public override string GraphicClass => ImageUtils.Metafile;

    /// <summary>
    /// For 90 and 270 degree orientations the picture's sides are swapped, so callers see the
    /// rotated footprint.
    /// </summary>
    public override int Width
    {
        get
        {
            if (Orientation == TRotationBy90.eRotate90 || Orientation == TRotationBy90.eRotate270)
                return Picture?.Height ?? 0;
            return Picture?.Width ?? 0;
        }
    }

    public override int Height
    {
        get
        {
            if (Orientation == TRotationBy90.eRotate90 || Orientation == TRotationBy90.eRotate270)
                return Picture?.Width ?? 0;
            return Picture?.Height ?? 0;
        }
    }

    public override bool IsBitmap => false;

    /// <summary>
    /// Create Image from a metadata stream
    /// </summary>
    /// <param name="imageId">original image Id</param>
    /// <param name="rawData">metadata stream</param>
    /// <param name="orientation">orientation</param>
    public ImageWindowsMetafile(ImageId imageId, Stream rawData, TRotationBy90 orientation) : base(imageId,
        rawData, orientation)
    {
        internalRotation = orientation;

        Transparent = true;
    }

    public override void Draw(Graphics g, int x, int y, int width, int height, out string errorMessage)
    {
        errorMessage = string.Empty;
        try
        {
            var gstate = PrepareToDraw(g, x, y, ref width, ref height);
            var rect = new Rectangle(0, 0, width, height);

            g.DrawImage(Picture, rect);
            g.Restore(gstate);
        }
        catch (Exception e)
        {
            errorMessage = e.Message;
        }
    }

    protected override void Draw(Graphics g, int width, int height, ImageAttributes imageAttributes,
        out string errorMessage)
    {
        errorMessage = string.Empty;
        try
        {
            var gstate = PrepareToDraw(g, 0, 0, ref width, ref height);
            var rect = new Rectangle(0, 0, width, height);

            g.DrawImage(Picture, rect, 0, 0, Picture.Width, Picture.Height, GraphicsUnit.Pixel, imageAttributes);
            g.Restore(gstate);
        }
        catch (Exception e)
        {
            errorMessage = e.Message;
        }
    }

    /// <summary>
    /// Saves the caller's graphics state and clears its transform, then rotates about the origin
    /// and moves to (x, y). Callers draw at (0, 0, width, height) and must restore the returned
    /// state.
    /// </summary>
    private GraphicsState PrepareToDraw(Graphics g, int x, int y, ref int width, ref int height)
    {
        var angle = 0.0f;
        switch (internalRotation)
        {
            case TRotationBy90.eRotate90:
                angle = 270;
                y += height;
                // With width 200 and height 100, the drawn rectangle becomes 100x200; rotating 270
                // degrees lands it at y from -100 to 0, and adding height moves it into the target
                // box.
                GeometryUtils.CoordSwap(ref width, ref height);

                break;
            case TRotationBy90.eRotate180:
                angle = 180;
                x += width;
                y += height;
                break;
            case TRotationBy90.eRotate270:
                // A 90 degree rotation pushes the rectangle to negative X, so adding width shifts
                // it back into place.
                angle = 90;
                x += width;
                GeometryUtils.CoordSwap(ref width, ref height);

                break;
        }

        var gstate = g.Save();
        g.ResetTransform();
        g.RotateTransform(angle);
        // Appended after the rotation, so the offset is applied in unrotated page coordinates.
        g.TranslateTransform(x, y, MatrixOrder.Append);

        return gstate;
    }

    protected override ImageId RotateInternal(TRotationBy90 rotation, out string errorMessage)
    {
        // The current and requested rotations are combined by an extension method into the
        // rotation the new image will carry.
        var newRotation = internalRotation.RotateLeft(rotation);

        using (var ms = new MemoryStream())
        {
            RawData.Position = 0;
            RawData.CopyTo(ms);
            // The last byte of the raw data holds the rotation, so it is overwritten in the copy
            // and the original stream is left untouched.
            ms.Position = ms.Length - 1;
            ms.WriteByte((byte) newRotation);

            ms.Position = 0;

            // Returns the id of the image the cache gives back for the new data and rotation.
            return ImageCache.ImageCache.Instance.GetImage(ms, GraphicClass, newRotation, out errorMessage).ImageId;
        }
    }

    protected override void CalcMetafilePrintSize(ref int width, ref int height)
    {
        // Only when the picture exceeds the request on some side is the request scaled up by the
        // larger ratio: a 3000x1000 picture with a 1000x1000 request gives 3000x3000.
        if (Width > width || Height > height)
        {
            // Print using available printed picture size.
            var ratioX = (double) Width / width;
            var ratioY = (double) Height / height;
            var ratio = Math.Max(ratioX, ratioY);
            width = (int) Math.Round(width * ratio);
            height = (int) Math.Round(height * ratio);
        }
    }

    public override void SaveToStream(Stream buffer)
    {
        // The trailing rotation byte is read and cut off so that the exported data contains only
        // the metafile.
        RawData.Position = RawData.Length - 1;
        var orignialRotation = (byte) RawData.ReadByte();
        RawData.SetLength(RawData.Length - 1);

        RawData.Position = 0;
        RawData.CopyTo(buffer);

        // After CopyTo the position sits at the new end, so this appends the byte again and
        // restores the stream's original length.
        RawData.WriteByte(orignialRotation);
    }
}
