/*
 * Renders a drawing document's pages into WPF DrawingVisuals and writes them as PNG files, either
 * stacked in one image or one image per page. Each path opens a visual and wraps its
 * DrawingContext in a BitmapDrawingContextWrapper. It then draws the page appearance and lets the
 * renderer draw the page content on top. SaveToBitmap then fits the visual into the requested
 * pixel size and encodes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melnotro.Designer.PcbDrawing.Contracts;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;
using PageExportMode = Melnotro.Designer.PcbDrawing.Interfaces.UI.PageExportMode;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation
{
    /// <summary>
    /// Provides facilities for exporting PCB drawings as bitmaps.
    /// Uses the WPF DPI system of 96 dpi.
    /// </summary>
    public class BitmapExportingService
    {
        /// <summary>
        /// At 96 dpi one WPF device-independent unit is one pixel, so the sizes computed in
        /// SaveToBitmap are pixel counts.
        /// </summary>
        private const double BitmapDpi = 96;
        /// <summary>
        /// RenderTargetBitmap accepts only premultiplied BGRA; its alpha channel also keeps a
        /// transparent background when one is requested.
        /// </summary>
        private static readonly PixelFormat BitmapPixelFormat = PixelFormats.Pbgra32;

        private readonly IComponentCompositionService compositionService;

        /// <summary>
        /// Initializes a new instance of the Melnotro.Designer.PcbDrawing.Importers.BitmapExportingService class.
        /// </summary>
        public BitmapExportingService(IComponentCompositionService compositionService)
        {
            this.compositionService = compositionService;
        }

        /// <summary>
        /// Exports a drawing document to a bitmap.
        /// </summary>
        /// <param name="renderer">The <see cref="IDrawingDocumentRenderer"/> for the document.</param>
        /// <param name="fileName">The filename of the bitmap.</param>
        /// <param name="pageMode">The multiple page mode.</param>
        /// <param name="size">The maximum size for the image.</param>
        /// <param name="transparentBackground"><c>false</c> to draw a white background on the drawing.</param>
        /// <param name="outputFiles">Retuns an array of names of files that were actually written to disk.</param>
        public void ExportBitmap(IDrawingDocumentRenderer renderer, string fileName, PageExportMode pageMode,
            System.Drawing.Size size, bool transparentBackground, out string[] outputFiles)
        {
            // Any mode other than SinglePagePerFile, including undefined enum values, reaches the
            // default label and yields one combined image whose only output file is fileName.
            switch (pageMode)
            {
                case PageExportMode.SinglePagePerFile:
                    ExportSinglePagePerFile(renderer, fileName, size, transparentBackground, out outputFiles);
                    break;

                default:
                case PageExportMode.AllPagesInOneFile:
                    ExportAllPages(renderer, fileName, size, transparentBackground);
                    outputFiles = new string[1] { fileName };
                    break;
            }
        }

        private void ExportAllPages(IDrawingDocumentRenderer renderer, string fileName, System.Drawing.Size size,
            bool transparentBackground = false)
        {
            // Pages are stacked top to bottom and the image is as wide as the widest page. For
            // pages of 800x600 and 1000x500, the second starts at y 600 and the total is
            // 1000x1100. With no pages both sums stay 0, and SaveToBitmap throws
            // ArgumentException.
            DrawingVisual visual = new DrawingVisual();
            double width = 0;
            double height = 0;

            using (DrawingContext wpfContext = visual.RenderOpen())
            {
                BitmapDrawingContextWrapper context = BitmapDrawingContextWrapper.Create(
                    wpfContext, compositionService);

                foreach (DrawingDocumentPage page in renderer.Document.Pages)
                {
                    // The offset is popped when the using block ends, so each page is shifted only
                    // by the summed heights of the pages before it.
                    using (context.PushTranslateTransform(new Point(0, height)))
                    {
                        PcbDrawingSvgPageAppearance.Draw(context, page, transparentBackground);
                        renderer.RenderToWrapper(context, page);
                    }

                    width = Math.Max(width, page.SheetProperties.Size.Width);
                    height += page.SheetProperties.Size.Height;
                }
            }

            var desiredSize = new Size(width, height);
            SaveToBitmap(visual, fileName, desiredSize, size);
        }

        private void ExportSinglePagePerFile(IDrawingDocumentRenderer renderer, string fileName, System.Drawing.Size size,
            bool transparentBackground, out string[] outputFiles)
        {
            // Each page gets its own visual and file, sized to its sheet. A name is recorded only
            // after its PNG is written, so an exception leaves the earlier pages on disk.
            var files = new List<string>();

            foreach (DrawingDocumentPage page in renderer.Document.Pages)
            {
                string pageFileName = ExportNaming.GetPageFileName(fileName, page);
                DrawingVisual visual = new DrawingVisual();
                using (DrawingContext wpfContext = visual.RenderOpen())
                {
                    BitmapDrawingContextWrapper context = BitmapDrawingContextWrapper.Create(
                        wpfContext, compositionService);

                    PcbDrawingSvgPageAppearance.Draw(context, page, transparentBackground);
                    renderer.RenderToWrapper(context, page);
                }

                SaveToBitmap(visual, pageFileName, page.SheetProperties.Size, size);
                files.Add(pageFileName);
            }

            outputFiles = files.ToArray();
        }

        private void SaveToBitmap(DrawingVisual visual, string filename, Size drawingSize, System.Drawing.Size targetSize)
        {
            if (drawingSize.Width <= 0 || drawingSize.Height <= 0)
            {
                throw new ArgumentException("Drawing size must be a positive value.");
            }

            // A negative target dimension falls back to the drawing's own size on that axis,
            // truncated to whole units.
            if (targetSize.Width < 0)
            {
                targetSize.Width = (int)drawingSize.Width;
            }
            if (targetSize.Height < 0)
            {
                targetSize.Height = (int)drawingSize.Height;
            }

            // Taking the smaller ratio keeps the aspect ratio and fits both axes, and it can
            // exceed 1, enlarging a small drawing. Example: an 800x600 drawing and a 400x400
            // target give min(0.5, 0.667) = 0.5, a 400x300 bitmap. Ceiling rounds up so fractional
            // sizes are not cut off.
            double scaleFactor = Math.Min(targetSize.Width / drawingSize.Width, targetSize.Height / drawingSize.Height);
            int width = (int)Math.Ceiling(drawingSize.Width * scaleFactor);
            int height = (int)Math.Ceiling(drawingSize.Height * scaleFactor);

            var bitmap = new RenderTargetBitmap(width, height, BitmapDpi, BitmapDpi, BitmapPixelFormat);

            // The scale is set as the visual's own transform, replacing any earlier one, so
            // content drawn at sheet size fills the bitmap.
            visual.Transform = new ScaleTransform(scaleFactor, scaleFactor);
            bitmap.Render(visual);

            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));

            // Create truncates an existing file, so writing a shorter PNG over a longer existing file
            // leaves no old trailing bytes.
            using (FileStream stream = File.Create(filename))
            {
                encoder.Save(stream);
            }
        }
    }
}
