/*
 * Reuses the bitmap image handling for PNG data, but reports the PNG graphic class and a false
 * bitmap flag.
 */
using System.IO;
using Melnotro.Sch.DataModel.ImageCache;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Images;

public class ImagePng : ImageBmp
{
    public override string GraphicClass => ImageUtils.Png;
    public override bool IsBitmap => false;

    public ImagePng(ImageId imageId, Stream rawData, TRotationBy90 orientation) : base(imageId, rawData,
        orientation)
    {
    }
}
