/*
 * Builds supplier-link drag data when a supply item is pressed. It climbs the visual tree from the
 * sender through the item's ContentPresenter, the PartSupplierLinks control and the FoundParts
 * control. It then takes every supplier link selected in the found parts, not just the one
 * clicked. It returns a SupplierLinksDragDropInfo whose source groups the links by part. The
 * source also holds a deferred creator for a strip of part images, 100 pixels per part. Each
 * failed lookup along the way returns null, so no drag is armed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using DevExpress.Mvvm.UI;
using Melnotro.Edp.PartSearch.Views.Common.Converters.DragDrop;
using Melnotro.Edp.PartSearch.Views.Common.DragDrop;
using Melnotro.Edp.PartSearch.Views.Common.Infrastructure;
using Melnotro.Edp.PartSearch.Views.Properties;
using Melnotro.Edp.PartSearch.Views.PartSearch;
using Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.SupplyChain.Views;
using Melnotro.SupplyChain.Views.Helpers;

namespace Melnotro.Edp.PartSearch.Views.Common.Converters.DragDrop
{
    [ValueConversion(typeof(object), typeof(SupplierLinksDragDropInfo))]
    public sealed class MultipleSupplierLinksConverter : EventArgsConverterBase<MouseEventArgs>
    {
        /// <summary>
        /// This is both the side of each square thumbnail and the horizontal step between them.
        /// </summary>
        private const int PartImageSize = 100;

        protected override object Convert(object sender, MouseEventArgs args)
        {
            if (args is not MouseButtonEventArgs buttonEventArgs)
            {
                return null;
            }

            var container = (sender as UIElement)?.FindVisualParent<ContentPresenter>();

            if (container?.DataContext is not SupplyItemViewModel)
            {
                return null;
            }

            var partSupplierLinks = container.FindVisualParent<PartSupplierLinks>();
            var partSupplierLinksViewModel = partSupplierLinks?.Model;
            if (partSupplierLinksViewModel == null)
            {
                return null;
            }

            var foundPartsControl = partSupplierLinks.FindVisualParent<FoundParts>();
            var foundPartsViewModel = foundPartsControl?.Model;
            if (foundPartsViewModel == null)
            {
                return null;
            }

            // The selection is copied once so that the image list and the grouping below see the
            // same snapshot.
            var selectedSupplierLinks = foundPartsViewModel.SelectedSupplierLinks.ToList();

            if (selectedSupplierLinks.Count == 0)
            {
                return null;
            }

            // Distinct gives one image per part, so five links across two parts produce two
            // thumbnails.
            var imageUris =
                selectedSupplierLinks
                    .Select(item => item.Part).Distinct()
                    .Select(item => DatasheetUriHelper.ConvertToUri(item.ImageUrl))
                    .ToList();

            // The image is built only when the creator is invoked. Task.Run keeps the awaits
            // inside off the caller's synchronization context, so blocking on Result does not wait
            // on a continuation queued to the blocked thread.
            Func<Bitmap> imageCreator = () => Task.Run(() => CreateDragImage(imageUris)).Result;
            return new SupplierLinksDragDropInfo
            {
                EventArgs = buttonEventArgs,
                Source = new SupplierLinksDragDropSource(partSupplierLinksViewModel.BusyIndicator, imageCreator,
                    selectedSupplierLinks
                        .GroupBy(item => item.Part)
                        .ToDictionary(g => g.Key, g => g.Select(item => item.Presentation.SupplierPart)))
            };
        }

        /// <summary>
        /// Draws the images left to right into a strip that is (count × 100) by 100. With 3 URIs
        /// the strip is 300×100, with cells at x 0, 100 and 200. A null or empty list returns the
        /// placeholder image instead.
        /// </summary>
        private static async Task<Bitmap> CreateDragImage(ICollection<Uri> uris)
        {
            if (uris == null || uris.Count == 0)
            {
                return Resources.noimage100x100;
            }

            Bitmap result = new Bitmap(uris.Count * PartImageSize, PartImageSize);
            var gr = Graphics.FromImage(result);

            var left = 0;
            foreach (var uri in uris)
            {
                // A load that gives no BitmapSource still takes a cell, filled with the
                // placeholder, so later images keep their positions.
                if (await CachedImages.FromUrlAsync(uri) is not BitmapSource image)
                {
                    DrawPartImage(Resources.noimage100x100, ref left, gr);
                    continue;
                }

                DrawPartImage(ConvertToBitmap(image), ref left, gr);
            }

            return result;
        }

        /// <summary>
        /// Scales the whole source image into the 100×100 cell at left, then advances the caller's
        /// cursor through the ref parameter.
        /// </summary>
        private static void DrawPartImage(System.Drawing.Image img, ref int left, Graphics sourceGraphics)
        {
            var sourceRect = new RectangleF(new PointF(0, 0), img.Size);
            var targetRect = new RectangleF(left, 0, 100, 100);

            sourceGraphics.DrawImage(img, targetRect, sourceRect, GraphicsUnit.Pixel);

            left += PartImageSize;
        }

        /// <summary>
        /// Copies WPF pixels into an unmanaged buffer, wraps that buffer as a GDI+ bitmap and
        /// returns a resized 100×100 copy. The wrapper reads the buffer as 32-bit premultiplied
        /// ARGB. Bytes per row round bits up to whole bytes: 32 bpp at width 50 gives a stride of
        /// 200.
        /// </summary>
        private static System.Drawing.Bitmap ConvertToBitmap(BitmapSource src)
        {
            int width = src.PixelWidth;
            int height = src.PixelHeight;
            int stride = width * ((src.Format.BitsPerPixel + 7) / 8);
            IntPtr ptr = IntPtr.Zero;

            try
            {
                ptr = Marshal.AllocHGlobal(height * stride);
                src.CopyPixels(new System.Windows.Int32Rect(0, 0, width, height), ptr, height * stride, stride);

                using (var innerBitmap = new Bitmap(width, height, stride, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, ptr))
                {
                    // A Bitmap built on a scan0 pointer does not own the memory. The resized copy
                    // has its own pixels, which lets the wrapper be disposed and the buffer freed
                    // in finally.
                    return new System.Drawing.Bitmap(innerBitmap, new System.Drawing.Size(PartImageSize, PartImageSize));
                }
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }
    }
}
