/*
 * Renders SVG data into bitmaps enlarged tenfold and keeps each result in a static dictionary
 * keyed by name, so a later request with the same name returns the same Bitmap object without
 * parsing again. The file-path overload reads the bytes and uses the path as the key. The
 * ImageSource overloads pass the cached bitmap through a PNG stream that WPF's
 * ImageSourceConverter turns into an image source.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using Svg;

namespace PDNAnalyzer.WPF
{
    public static class ElementImageResources
    {
        // 缓存转换后的图片资源
        private static Dictionary<string, Bitmap> cachedImages = new Dictionary<string, Bitmap>();

        /// <summary>
        /// 从SVG文件创建位图
        /// </summary>
        /// <param name="svgFile">SVG文件路径</param>
        /// <returns>位图</returns>
        public static Bitmap GetImageFromSvg(string svgFile)
        {
            // The file is read on every call, even when the path is already cached, because the
            // bytes are read before the cache lookup.
            return GetImageFromSvgData(svgFile, File.ReadAllBytes(svgFile));
        }

        /// <summary>
        /// 将SVG数据转换为位图（放大10倍并缓存）
        /// </summary>
        /// <param name="svgName">SVG资源名称</param>
        /// <param name="svgData">SVG数据</param>
        /// <returns>位图</returns>
        public static Bitmap GetImageFromSvgData(string svgName, byte[] svgData)
        {
            // 如果已经缓存了这个图片，直接返回缓存的结果
            if (cachedImages.ContainsKey(svgName))
            {
                return cachedImages[svgName];
            }

            // 将SVG数据转换为内存流
            using (MemoryStream stream = new MemoryStream(svgData))
            {
                // 使用SVG.NET将SVG数据绘制为位图
                float sizeRate = 10;
                SvgDocument svgDocument = SvgDocument.Open<SvgDocument>(stream);
                // Both declared dimensions are scaled before drawing, so an SVG declaring 16 by 16
                // is drawn at 160 by 160.
                svgDocument.Width = svgDocument.Width * sizeRate;
                svgDocument.Height = svgDocument.Height * sizeRate;
                var image = svgDocument.Draw();

                // 将结果缓存
                cachedImages[svgName] = image;

                return image;
            }
        }

        /// <summary>
        /// 将SVG数据转换为WPF可用的图像源
        /// </summary>
        /// <param name="svgName">SVG资源名称</param>
        /// <param name="svgData">SVG数据</param>
        /// <returns>WPF可用的图像源</returns>
        public static ImageSource GetImageSourceFromSvgData(string svgName, byte[] svgData)
        {
            // This goes through the cache, so repeated calls reuse one bitmap but build a new
            // ImageSource each time.
            return GetImageSourceFromBitmap(GetImageFromSvgData(svgName, svgData));
        }

        /// <summary>
        /// 将Bitmap转换为WPF可用的图像源
        /// </summary>
        /// <param name="bitmap">位图</param>
        /// <returns>WPF可用的图像源</returns>
        public static ImageSource GetImageSourceFromBitmap(Bitmap bitmap)
        {
            // 将Bitmap转换为WPF可用的图像源
            MemoryStream memoryStream = new MemoryStream();
            // The bitmap is encoded as PNG so that the converter can read it as a standard image
            // stream.
            bitmap.Save(memoryStream, ImageFormat.Png);

            ImageSourceConverter converter = new ImageSourceConverter();
            return (ImageSource)converter.ConvertFrom(memoryStream);
        }
    }
}
