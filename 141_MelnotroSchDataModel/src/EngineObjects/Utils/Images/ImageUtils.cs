/*
 * Holds the graphic class names used to tag image kinds, and maps GDI+ formats to MIME types and
 * file extensions to those class names.
 */
using System;
using System.Drawing.Imaging;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Images
{
    public static class ImageUtils
    {
        public const string Bitmap = "TBitmap";
        public const string Svg = "TSVGImage";
        public const string Jpeg = "TJPEGImage";
        public const string Png = "TdxPNGImage";
        public const string Metafile = "TMetafile";
        public const string Gif = "TGifImage";

        /// <summary>
        /// Return image MIME type by <see cref="ImageFormat"/> .
        /// </summary>
        /// <param name="format"><see cref="ImageFormat"/>.</param>
        /// <returns>MIME string or <see langword="null"/>, if MIME type can't be identified by format. </returns>
        /// <see href="https://msdn.microsoft.com/en-us/library/system.drawing.imaging.imagecodecinfo.mimetype.aspx"/>
        public static String? ImageFormatToMime(ImageFormat format)
        {
            // Matches against the installed decoders by format GUID and returns the first match's
            // MIME type in lower case, or null when no decoder has that GUID.
            Guid formatGuid = format.Guid;

            foreach (ImageCodecInfo encoder in ImageCodecInfo.GetImageDecoders())
            {
                if (encoder.FormatID.Equals(formatGuid))
                    return encoder.MimeType.ToLowerInvariant();
            }
            return null;
        }

        public static string ImageFormatFromFileName(string fileName)
        {
            // The comparison ignores case because the extension is lowercased first.
            switch (PathHelper.GetExtension(fileName)?.ToLower())
            {
                case ".bmp":
                case ".dib":
                case ".rle":
                    return Bitmap;
                case ".jpg":
                case ".jpeg":
                    return Jpeg;
                case ".emf":
                case ".wmf":
                    return Metafile;
                case ".svg":
                    return Svg;
                case ".png":
                    return Png;
                case ".gif":
                    return Gif;
                default:
                    // An unrecognised extension comes back lowercased with its dot, for example
                    // ".TIFF" gives ".tiff"; a null extension gives null.
                    return PathHelper.GetExtension(fileName)?.ToLower();
            }
        }
    }
}
