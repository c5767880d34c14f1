using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Melnotro.Sch.DataModel.ImageCache;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Images;

/// <summary>
/// A decoded picture of the image cache: the stored bytes it was read from, its orientation, and
/// the drawing, rotation and saving each picture kind does its own way.
/// </summary>
public abstract class ImageBase : IDisposable
{
    public ImageId ImageId { get; }

    /// <summary>
    /// The bytes the picture was read from; the image owns them.
    /// </summary>
    protected Stream RawData { get; }

    public TRotationBy90 Orientation { get; }

    /// <summary>
    /// Whether the picture is drawn without its background.
    /// </summary>
    public bool Transparent { get; protected set; }

    public virtual bool IsLoaded => true;

    public virtual bool IsBitmap => false;

    public abstract string GraphicClass { get; }

    public abstract int Width { get; }

    public abstract int Height { get; }

    protected ImageBase(ImageId imageId, Stream rawData, TRotationBy90 orientation)
    {
        ImageId = imageId;
        Orientation = orientation;
        RawData = new MemoryStream();
        rawData.Position = 0;
        rawData.CopyTo(RawData);
        RawData.Position = 0;
    }

    public abstract void Draw(Graphics g, int x, int y, int width, int height, out string errorMessage);

    protected abstract void Draw(Graphics g, int width, int height, ImageAttributes imageAttributes, out string errorMessage);

    /// <summary>
    /// The size to print the picture at for the given target size.
    /// </summary>
    protected virtual void CalcMetafilePrintSize(ref int width, ref int height)
    {
    }

    protected abstract ImageId RotateInternal(TRotationBy90 rotation, out string errorMessage);

    /// <summary>
    /// The id of the picture turned by the rotation, which the rotation puts in the image cache;
    /// no turn gives this picture's id, a failed one ImageId.Empty.
    /// </summary>
    public ImageId RotateImage(TRotationBy90 rotation, out string errorMessage)
    {
        errorMessage = string.Empty;
        return rotation == TRotationBy90.eRotate0 ? ImageId : RotateInternal(rotation, out errorMessage);
    }

    public abstract void SaveToStream(Stream buffer);

    /// <summary>
    /// Writes the picture drawn on a white bitmap of its size, in BMP format.
    /// </summary>
    public virtual void SaveBmpToStream(Stream buffer)
    {
        using (var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
        {
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                Draw(g, 0, 0, bitmap.Width, bitmap.Height, out _);
            }
            bitmap.Save(buffer, ImageFormat.Bmp);
        }
    }

    /// <summary>
    /// Reads a picture of the given kind (one of ImageUtils' class names); an unreadable one
    /// gives null and the reason.
    /// </summary>
    public static ImageBase FromImageFormat(ImageId imageId, Stream data, string imageFormat, TRotationBy90 orientation, out string errorMessage)
    {
        errorMessage = string.Empty;
        try
        {
            ImageBase image = imageFormat switch
            {
                ImageUtils.Svg => new ImageSvg(imageId, data, orientation),
                ImageUtils.Metafile => new ImageWindowsMetafile(imageId, data, orientation),
                ImageUtils.Png => new ImagePng(imageId, data, orientation),
                _ => new ImageBmp(imageId, data, orientation),
            };
            if (!image.IsLoaded)
            {
                errorMessage = "Cannot read image with " + imageFormat + " format";
                image.Dispose();
                return null;
            }
            return image;
        }
        catch (Exception e)
        {
            errorMessage = e.Message;
            return null;
        }
    }

    public static bool IsValidImageStream(Stream data, string imageFormat)
    {
        using (var image = FromImageFormat(ImageId.Empty, data, imageFormat, TRotationBy90.eRotate0, out _))
        {
            data.Position = 0;
            return image != null;
        }
    }

    public virtual void Dispose()
    {
        RawData.Dispose();
    }
}
