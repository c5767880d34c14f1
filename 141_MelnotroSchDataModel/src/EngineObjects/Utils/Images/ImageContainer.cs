using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Melnotro.Sch.DataModel.ImageCache;
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using Rt_Util;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Images;

/// <summary>
/// The picture of an image object: its data object names the picture by its id in the image
/// cache, and loading, turning or importing a picture points it at another one.
/// </summary>
public class ImageContainer : IDisposable
{
    private readonly SchDataImage dataObject;

    public ImageContainer(SchDataImage dataObject)
    {
        this.dataObject = dataObject;
    }

    public string ErrorMessage { get; private set; } = string.Empty;

    public ImageId ImageId => dataObject.GetImageId();

    public int Hash => ImageId.GetHashCode();

    private ImageBase Image
        => dataObject.DataExists() ? ImageCache.ImageCache.Instance.GetImage(ImageId, out _) : null;

    public bool IsLoaded => Image != null;

    public int Width => Image?.Width ?? 0;

    public int Height => Image?.Height ?? 0;

    /// <summary>
    /// Width over height; 0 without a picture.
    /// </summary>
    public double ImageRatio => Height > 0 ? (double)Width / Height : 0.0;

    public System.Drawing.Image Picture => (Image as ImageBmp)?.Picture;

    public ImageContainer Clone(SchDataImage dataObject)
    {
        dataObject.SetImageId(ImageId);
        return new ImageContainer(dataObject);
    }

    private bool SetImage(ImageBase image, string errorMessage)
    {
        ErrorMessage = errorMessage ?? string.Empty;
        if (image == null)
        {
            return false;
        }
        dataObject.SetImageId(image.ImageId);
        return true;
    }

    /// <summary>
    /// Reads the picture from the file, its kind told by the file's extension.
    /// </summary>
    public bool LoadFromFile(string fileName)
    {
        if (!File.Exists(fileName))
        {
            ErrorMessage = "File not found: " + fileName;
            return false;
        }
        using (var stream = File.OpenRead(fileName))
        {
            var image = ImageCache.ImageCache.Instance.GetImage(stream, ImageUtils.ImageFormatFromFileName(fileName), TRotationBy90.eRotate0, out string errorMessage);
            return SetImage(image, errorMessage);
        }
    }

    /// <summary>
    /// Turns the picture anticlockwise by the rotation; the turned picture replaces it.
    /// </summary>
    public bool Rotate(TRotationBy90 rotateBy)
    {
        if (rotateBy == TRotationBy90.eRotate0 || !IsLoaded)
        {
            return true;
        }
        var image = ImageCache.ImageCache.Instance.GetRotatedImage(ImageId, rotateBy, out string errorMessage);
        return SetImage(image, errorMessage);
    }

    /// <summary>
    /// Writes the picture in its own format; without a picture no file is written.
    /// </summary>
    public void SaveToFile(string fileName)
    {
        var image = Image;
        if (image == null)
        {
            return;
        }
        using (var stream = File.Create(fileName))
        {
            image.SaveToStream(stream);
        }
    }

    public void Clear()
    {
        dataObject.ClearData();
    }

    public void Import(IntPtr bitmap)
    {
        using (var picture = System.Drawing.Image.FromHbitmap(bitmap))
        {
            CopyPictureToSingleInstance(picture);
        }
    }

    public void CopyPictureToSingleInstance(Bitmap bitmap) => CopyPictureToSingleInstance((System.Drawing.Image)bitmap);

    private void CopyPictureToSingleInstance(System.Drawing.Image picture)
    {
        using (var stream = new MemoryStream())
        {
            picture.Save(stream, ImageFormat.Png);
            var image = ImageCache.ImageCache.Instance.GetImage(stream, ImageUtils.Png, TRotationBy90.eRotate0, out string errorMessage);
            SetImage(image, errorMessage);
        }
    }

    public void Draw(Graphics graphics, int x, int y, int width, int height)
    {
        Image?.Draw(graphics, x, y, width, height, out string errorMessage);
    }

    public void Draw(IntPtr hdc, int x, int y, int width, int height, TPaintColorMode colorMode, bool forceCompatibilityWithOldDelphiPdfLib)
    {
        using (var graphics = Graphics.FromHdc(hdc))
        {
            Draw(graphics, x, y, width, height);
        }
    }

    public void Dispose()
    {
    }
}
