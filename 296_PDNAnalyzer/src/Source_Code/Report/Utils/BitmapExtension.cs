/*
 * Provides bitmap cropping helpers. CropClearPixels trims a bitmap to the box of pixels whose
 * colour differs from the top-left pixel and any extra colours. It reads a caller-supplied pixel
 * array indexed [y, x] and finds the box with four edge scans. CropCentralRectInProportion cuts a
 * centred rectangle of a given width-to-height ratio, keeping either the full width or the full
 * height.
 */
using RT_PCB;
using System.Drawing;
using System.Collections.Generic;
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using PDNA.DataModel;
using DXP;
using PDNA.Services;
using System;
using System.Drawing.Imaging;
using PDNAnalyzer.WPF.ViewModel;
using System.Windows.Controls;

namespace PDNAnalyzer.Source_Code.Report.Utils
{
    public static class BitmapExtension
    {
        /// <summary>
        /// Scans columns from the right and returns one past the first column holding a kept
        /// colour, or null if there is none. Steps of two are taken in both directions, so a
        /// one-pixel feature on a skipped row or column is not seen.
        /// </summary>
        private static int? GetMaxDirtyX(uint[,] pixels, Bitmap bitmap, HashSet<uint> croppedColors)
        {
            for (int x = bitmap.Width - 1; x >= 0; x -= 2)
            {
                for (int y = 0; y < bitmap.Height; y += 2)
                {
                    if (!croppedColors.Contains(pixels[y,x]))
                    {
                        return x + 1;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Scans from the left and returns one column before the first hit; with no hit it returns
        /// -1 rather than null.
        /// </summary>
        private static int GetMinDirtyX(uint[,] pixels, Bitmap bitmap, HashSet<uint> croppedColors)
        {
            for (int x = 0; x < bitmap.Width; x += 2)
            {
                for (int y = 0; y < bitmap.Height; y += 2)
                {
                    if (!croppedColors.Contains(pixels[y, x]))
                    {
                        return x - 1;
                    }
                }
            }

            return -1;
        }

        private static int? GetMaxDirtyY(uint[,] pixels, Bitmap bitmap, HashSet<uint> croppedColors)
        {
            for (int y = bitmap.Height - 1; y >= 0; y -= 2)
            {
                for (int x = 0; x < bitmap.Width; x += 2)
                {
                    if (!croppedColors.Contains(pixels[y, x]))
                    {
                        return y + 1;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Scans from the top and returns one row before the first hit, or null if there is none.
        /// </summary>
        private static int? GetMinDirtyY(uint[,] pixels, Bitmap bitmap, HashSet<uint> croppedColors)
        {
            for (int y = 0; y < bitmap.Height; y += 2)
            {
                for (int x = 0; x < bitmap.Width; x += 2)
                {
                    if (!croppedColors.Contains(pixels[y, x]))
                    {
                        return y - 1;
                    }
                }
            }

            return null;
        }

        public static Bitmap CropClearPixels(this Bitmap bitmap, ref uint[,] pixels, params uint[] additionalCroppedColors)
        {
            // pixels must be [Height, Width] of this bitmap; the background colour is taken from
            // its top-left entry.
            uint backgroundColor = pixels[0, 0];

            HashSet<uint> croppedColors = new HashSet<uint>();
            croppedColors.Add(backgroundColor);
            foreach(uint color in additionalCroppedColors)
            {
                croppedColors.Add(color);
            }

            int? minX = GetMinDirtyX(pixels, bitmap, croppedColors);
            if (minX == null)
            {
                return null;
            }

            int? maxX = GetMaxDirtyX(pixels, bitmap, croppedColors);
            if (maxX == null)
            {
                return null;
            }

            int? minY = GetMinDirtyY(pixels, bitmap, croppedColors);
            if (minY == null)
            {
                return null;
            }

            int? maxY = GetMaxDirtyY(pixels, bitmap, croppedColors);
            if (maxY == null)
            {
                return null;
            }

            // Clamps the widened box into the image. For example, with width 100, minX -1 and maxX
            // 100, minX becomes 0 and w = min(101, 100) = 100.
            minX = System.Math.Max(minX.Value, 0);
            int w = System.Math.Min(maxX.Value - minX.Value + 1, bitmap.Width - minX.Value);
            minY = System.Math.Max(minY.Value, 0);
            int h = System.Math.Min(maxY.Value - minY.Value + 1, bitmap.Height - minY.Value);

            // Clone copies the rectangle into a new bitmap and leaves the original untouched.
            return bitmap.Clone(new Rectangle(minX.Value, minY.Value, w, h), bitmap.PixelFormat);
        }

        /// <summary>
        /// For example, take a 1000 x 500 image, whose ratio is 2. With proportion 4 it keeps the
        /// full width and a height of 500*(2/4) = 250 starting at y = 125. With proportion 1 it
        /// keeps the full height and a width of 1000*(1/2) = 500 starting at x = 250.
        /// </summary>
        public static Bitmap CropCentralRectInProportion(this Bitmap bitmap, double proportion)
        {
            double origProportion = (double)bitmap.Width / bitmap.Height;

            if (proportion > origProportion)
            {
                int h = (int)(bitmap.Height * (origProportion / proportion));
                int y = (bitmap.Height - h) / 2;

                return bitmap.Clone(new Rectangle(0, y, bitmap.Width, h), bitmap.PixelFormat);
            }
            else
            {
                int w = (int)(bitmap.Width * (proportion / origProportion));
                int x = (bitmap.Width - w) / 2;

                return bitmap.Clone(new Rectangle(x, 0, w, bitmap.Height), bitmap.PixelFormat);
            }   
        }
    }
}
