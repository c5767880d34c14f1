/*
 * Holds one image's stored bytes in a MemoryStream with its format name, orientation and id, and
 * decodes them into an ImageBase on the first successful GetImage, keeping that object for later
 * calls. GetDataForExport re-serializes the decoded image in the record layout that
 * ImageCache.GetRawImageData splits. Dispose releases both the decoded image and the stream.
 */
using System;
using System.IO;
using System.Text;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Images;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.ImageCache
{
    public class ImageCacheItem : IDisposable
    {
        private readonly Stream dataStream;
        private readonly TRotationBy90 orientation;
        private readonly ImageId imageId;
        private readonly string format;
        private ImageBase image;

        public TRotationBy90 Orientation => orientation;
        public ImageId ImageId => imageId;
        public long DataSize => dataStream.Length;

        public ImageCacheItem(ImageId imageId, byte[] data, string format, TRotationBy90 orientation)
        {
            dataStream = new MemoryStream(data);
            this.format = format;
            this.orientation = orientation;
            this.imageId = imageId;
        }

        /// <summary>
        /// The image must already be loaded through GetImage. A bitmap is written alone; any other
        /// image writes its bitmap version, then a one-byte name length, the UTF-8 GraphicClass
        /// name and the image's own data.
        /// </summary>
        public byte[] GetDataForExport()
        {
            using (var ms = new MemoryStream())
            {
                if (image.IsBitmap)
                {
                    image.SaveToStream(ms);
                    
                    return ms.ToArray();
                }

                // If it's metafile, we need to save the bitmap version first
                image.SaveBmpToStream(ms);

                byte[] tmWg = Encoding.UTF8.GetBytes(image.GraphicClass);
                ms.WriteByte((byte)tmWg.Length);
                ms.Write(tmWg, 0, tmWg.Length);

                image.SaveToStream(ms);
                
                return ms.ToArray();
            }
        }

        public ImageBase GetImage(out string errorMessage)
        {
            errorMessage = string.Empty;
            // A failed decode leaves image null, so the next call tries again; once the image is
            // loaded, later calls return the same object with an empty message.
            return image ?? (image = ImageBase.FromImageFormat(imageId, dataStream, format, orientation, out errorMessage));
        }

        public bool IsImageLoaded()
        {
            return image != null;
        }

        #region IDisposable
        public void Dispose()
        {
            image?.Dispose();
            dataStream?.Dispose();
        }

        /// <summary>
        /// Positions past the end are clamped to the last byte, and the stream position is restored
        /// afterwards.
        /// </summary>
        public byte DebugGetByte(long pos)
        {
            var firstPos = dataStream.Position;
            if (pos >= dataStream.Length) pos = dataStream.Length - 1;
            dataStream.Position = pos;
            var b = (byte)dataStream.ReadByte();
            dataStream.Position = firstPos;
            return b;
        }
        #endregion
    }
}
