/*
 * Drives table printing for the subclasses: each call builds a fresh print copy of a table,
 * measures it against a page given in printer pixels and DPI, trims it to one page and rasterises
 * it onto a Windows printer device context. GetPageCount and DrawToPrinterDC repeat the same
 * create-and-measure steps, so a subclass has to give the same paging for the same page size in
 * both. Rendering goes through a WPF RenderTargetBitmap whose pixels are copied into a GDI+ bitmap
 * and drawn unscaled at the DC's origin.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Point = System.Drawing.Point;
using PixelFormat = System.Windows.Media.PixelFormats;
using Bitmap = System.Drawing.Bitmap;
using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;
using System;
using System.Runtime.InteropServices;
using DXPGui = Melnotro.Dxp.Classes.Wpf;

namespace Melnotro.SimData.DocumentViews.Printing
{
    public abstract class PrintTableBase
    {
        /// <summary>
        /// Returns a new visual that the later steps change; page counting passes false, so the
        /// monochrome flag only affects drawing.
        /// </summary>
        protected abstract Visual CreateTableForPrinting(bool argMonochromeMode);

        /// <summary>
        /// From the page size in printer pixels and DPI, yields the row and column window for
        /// argPageNum and the total page count.
        /// </summary>
        protected abstract void MeasureTable(Visual argControl, int argPageWidth, int argPageHeight, int argDpiX, int argDpiY, int argPageNum,
            out int firstVisibleRow, out int visibleRows, out int firstVisibleColumn, out int visibleColumns, out int totalPages);
        protected abstract void PrepareTableForPrinting(Visual argControl, int argFirstVisibleRow, int argVisibleRows, int argFirstVisibleColumn, int argVisibleColumns);

        public void DrawToPrinterDC(IntPtr argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, bool argMonochromeMode)
        {
            // A page with no width or height draws nothing, matching the 0 that GetPageCount
            // returns for it.
            if (argWidth <= 0 || argHeight <= 0)
            {
                return;
            }

            Visual table = CreateTableForPrinting(argMonochromeMode);
            MeasureTable(table, argWidth, argHeight, argDpiX, argDpiY, argPageNum, 
                out int firstVisibleRow, out int argVisibleRows, out int firstVisibleColumn, out int argVisibleColumns, out int totalPages);

            PrepareTableForPrinting(table, firstVisibleRow, argVisibleRows, firstVisibleColumn, argVisibleColumns);
            DrawTableToDC(table, argDC, argWidth, argHeight, argDpiX, argDpiY);
        }

        public int GetPageCount(int argWidth, int argHeight, int argDpiX, int argDpiY)
        {
            if (argWidth <= 0 || argHeight <= 0)
            {
                return 0;
            }

            // Page zero is measured only for its totalPages output; the window outputs are
            // discarded.
            Visual table = CreateTableForPrinting(false);
            MeasureTable(table, argWidth, argHeight, argDpiX, argDpiY, 0,
                out int firstVisibleRow, out int argVisibleRows, out int firstVisibleColumn, out int argVisibleColumns, out int totalPages);

            return totalPages;
        }

        private void DrawTableToDC(Visual control, IntPtr argDC, int argWidth, int argHeight, int argDpiX, int argDpiY)
        {
            byte[] pixels = GetContolPixels(control, argWidth, argHeight, argDpiX, argDpiY);
            DrawPixelsToDC(pixels, argDC, argWidth, argHeight, argDpiX, argDpiY);
        }

        private byte[] GetContolPixels(Visual control, int argWidth, int argHeight, int argDpiX, int argDpiY)
        {
            // The bitmap uses printer pixels and the printer DPI, so WPF scales the
            // 96-unit-per-inch layout to the page; e.g. at 300 dpi one layout unit spans about 3.1
            // pixels.
            var renderTarget = new RenderTargetBitmap(argWidth, argHeight, argDpiX, argDpiY, PixelFormat.Pbgra32);
            renderTarget.Render(control);

            // Four bytes per pixel with no row padding; e.g. a 2400 × 3300 page needs 2400 × 4 ×
            // 3300 = 31,680,000 bytes.
            var stride = argWidth * 4;
            var pixels = new byte[argHeight * stride];
            renderTarget.CopyPixels(new Int32Rect(0, 0, argWidth, argHeight), pixels, stride, 0);

            return pixels;
        }

        private void DrawPixelsToDC(byte[] pixels, IntPtr argDC, int argWidth, int argHeight, int argDpiX, int argDpiY)
        {
            // Both bitmaps use 4 bytes per pixel in B, G, R, A order with rows of width × 4 bytes,
            // so the buffer goes across in one block copy.
            using (var image = new Bitmap(argWidth, argHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                // The printer DPI is stamped on the bitmap so GDI+ treats it as page-sized at the
                // printer's resolution.
                image.SetResolution(argDpiX, argDpiY);

                var bitmapData = image.LockBits(new Rectangle(0, 0, argWidth, argHeight),
                            System.Drawing.Imaging.ImageLockMode.WriteOnly,
                            image.PixelFormat);

                Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
                image.UnlockBits(bitmapData);

                // The Graphics wraps the caller's DC and is disposed after drawing; the DC handle
                // stays with the caller.
                using (var graphics = System.Drawing.Graphics.FromHdc(argDC))
                {
                    graphics.DrawImageUnscaled(image, 0, 0, argWidth, argHeight);
                }
            }
        }
    }
}
