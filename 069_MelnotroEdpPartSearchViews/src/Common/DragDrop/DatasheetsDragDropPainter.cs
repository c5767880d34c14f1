/*
 * Draws the drag image for datasheets. Each item becomes one trimmed text line, stacked in a white
 * box, rendered by WPF and returned as a System.Drawing bitmap.
 */
using System.Collections.Generic;
using Media = System.Windows.Media;
using System.Drawing;
using System.IO;

namespace Melnotro.Edp.PartSearch.Views.Common.DragDrop
{
    internal class DatasheetsDragDropPainter : BaseDragDropPainter
    {
        public Bitmap DrawDragImage(IList<string> datasheetsInfoItems)
        {
            int imageWidth = System.Convert.ToInt32(TextWidth);
            // Each item gets one TextHeight row, so three items give a 200 by 66 pixel image.
            int imageHeight = System.Convert.ToInt32(datasheetsInfoItems.Count * TextHeight);

            var drawingVisual = new Media.DrawingVisual();

            using (var drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawRectangle(Background, null, new System.Windows.Rect(0, 0, imageWidth, imageHeight));

                // The y position moves down one row per item, and each line is drawn TextMargin in
                // from the left and from the top of its row.
                double y = 0;
                foreach (var datasheetsInfoItem in datasheetsInfoItems)
                {
                    var formattedText = CreateText(datasheetsInfoItem);
                    drawingContext.DrawText(formattedText, new System.Windows.Point(TextMargin, y + TextMargin));
                    y += TextHeight;
                }
            }

            // At 96 DPI one device-independent unit equals one pixel, so the rectangle and text
            // positions map straight to pixels.
            var bitmap = new Media.Imaging.RenderTargetBitmap(imageWidth, imageHeight, 96, 96, Media.PixelFormats.Pbgra32);
            bitmap.Render(drawingVisual);
            
            using (var memory = new MemoryStream())
            {
                var encoder = new Media.Imaging.BmpBitmapEncoder();
                encoder.Frames.Add(Media.Imaging.BitmapFrame.Create(bitmap));
                encoder.Save(memory);

                // A GDI+ bitmap built from a stream needs that stream for its whole lifetime, so a
                // copy is returned before the memory stream is disposed.
                using (var streamBitmap = new Bitmap(memory))
                    return new Bitmap(streamBitmap);
            }
        }
    }
}
