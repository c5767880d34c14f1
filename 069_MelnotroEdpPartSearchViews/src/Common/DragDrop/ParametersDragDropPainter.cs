/*
 * Renders parameters as a two-column key/value table into a GDI+ bitmap. Background and CreateText
 * come from the base painter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Point = System.Windows.Point;

namespace Melnotro.Edp.PartSearch.Views.Common.DragDrop
{
    internal class ParametersDragDropPainter : BaseDragDropPainter
    {
        private const double KeyValueSpacing = 10;

        private const double TextMargin = 2;

        public Bitmap DrawDragImage(IDictionary<string, string> parameters)
        {
            //Estimated width of the portion of the drawing that displays parameter values only
            var parameterValueAreaWidth = 190;

            //Estimated width of the portion of the drawing that contains parameter keys except for the portion with parameter values
            var parameterKeyAreaWidth = 200;

            // The width is fixed at 190 + 200 + 10 = 400. The height is 22 pixels per parameter,
            // so 3 parameters give 400×66.
            var imageWidth = Convert.ToInt32(parameterValueAreaWidth + parameterKeyAreaWidth + KeyValueSpacing);
            var imageHeight = Convert.ToInt32(parameters.Count * 22);

            var drawingVisual = new DrawingVisual();
            using (var drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawRectangle(Background, null,
                    new Rect(0, 0, imageWidth, imageHeight));

                int drawingTop = 0;

                foreach (var parameter in parameters)
                {
                    FormattedText parameterKeyText = CreateText(parameter.Key);
                    // Keys start at x 2 and values at x 202, each inset 2 pixels from the top of
                    // its 22-pixel row.
                    drawingContext.DrawText(parameterKeyText, new Point(0 + TextMargin, drawingTop + TextMargin));

                    parameterKeyText = CreateText(parameter.Value);
                    drawingContext.DrawText(parameterKeyText, new Point(0 + parameterKeyAreaWidth + TextMargin, drawingTop + TextMargin));

                    drawingTop += 22;
                }
            }

            // Renders at 96 DPI, so one unit equals one pixel of the bitmap.
            var renderTargetBitmap = new RenderTargetBitmap(imageWidth, imageHeight, 96, 96, PixelFormats.Pbgra32);
            renderTargetBitmap.Render(drawingVisual);

            // The WPF bitmap reaches GDI+ through a BMP stream. A Bitmap loaded from a stream
            // needs that stream to stay open, so the copy made here is what lets both the stream
            // and the first bitmap be disposed.
            using (var memoryStream = new MemoryStream())
            {
                var bitmapEncoder = new BmpBitmapEncoder();
                bitmapEncoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));

                bitmapEncoder.Save(memoryStream);

                using (var streamBitmap = new Bitmap(memoryStream))
                {
                    return new Bitmap(streamBitmap);
                }
            }
        }
    }
}
