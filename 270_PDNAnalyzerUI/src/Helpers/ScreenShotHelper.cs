/*
 * Captures a WPF element as a System.Drawing bitmap. The element is measured and arranged at its
 * desired size, drawn tile by tile through visual brushes into a bitmap enlarged by the scale
 * factor, then encoded as PNG and loaded into a Bitmap. A zero-sized element yields null.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PDNAnalyzer.UI.Helpers;

internal class ScreenShotHelper
{
    private const double DefaultDpi = 96.0;
    /// <summary>
    /// Applied to both pixel size and DPI, so the bitmap has more pixels while its size in
    /// device-independent units still matches the element.
    /// </summary>
    private const double Scale = 1.25;

    public static Bitmap TakeScreenShot(FrameworkElement frameworkElement)
    {
        var image = RenderControl(frameworkElement);
        if (image == null)
        {
            return null;
        }

        // Renders the element again, on top of the tiled drawing already in the bitmap.
        image.Render(frameworkElement);

        var stream = new MemoryStream();

        PngBitmapEncoder encoder = new PngBitmapEncoder();

        encoder.Frames.Add(BitmapFrame.Create(image));
        // The PNG bytes written here are what the Bitmap constructor reads back from the stream.
        encoder.Save(stream);

        return new Bitmap(stream);
    }

    private static RenderTargetBitmap RenderControl(FrameworkElement content)
    {
        // An infinite available size lets the element report its full desired size instead of one
        // limited by a window.
        content.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
        content.Arrange(new Rect(content.DesiredSize));

        // Adjust height bacuse some columns out of scope for image
        var height = (int)(Scale * content.DesiredSize.Height);
        var width = (int)(Scale * content.DesiredSize.Width);

        if (height == 0 || width == 0)
        {
            return null;
        }

        // Example: a 400 by 200 element gives a 500 by 250 pixel bitmap at 120 DPI.
        var bitmap = new RenderTargetBitmap(width, height, DefaultDpi * Scale, DefaultDpi * Scale, PixelFormats.Pbgra32);

        // Create DrawingVisual for drawing.
        DrawingVisual drawingVisual = new DrawingVisual();

        // Use DrawingContext to draw.
        using (DrawingContext drawingContext = drawingVisual.RenderOpen())
        {
            // Tilling correct Control content
            // Cat backstaged columns in datagrids, which not fit to visible port size
            DrawContentTiles(content, drawingContext, 300, height);
        }

        bitmap.Render(drawingVisual);

        return bitmap;
    }

    /// <summary>
    /// Splits the element's actual size into tiles and paints each with a VisualBrush whose viewbox
    /// shows the same region, so content is drawn at its own coordinates. The loops run one step
    /// past the whole-tile count and trim the last tile; example: width 700 with tile width 300
    /// gives tiles at 0, 300 and 600, the last one 100 wide.
    /// </summary>
    private static void DrawContentTiles(FrameworkElement contentElement, DrawingContext drawingContext, double tileWidth, double tileHeight)
    {
        var width = contentElement.ActualWidth;
        var height = contentElement.ActualHeight;

        var rows = (int)(height / tileHeight);
        var columns = (int)(width / tileWidth);

        for (var i = 0; i <= rows; i++)
        {
            for (var j = 0; j <= columns; j++)
            {
                var currentTileWidth = tileWidth;
                var currentTileHeight = tileHeight;
                if ((j + 1) * tileWidth > width)
                {
                    // Another cut if grid have load columns
                    currentTileWidth = width - j * tileWidth;
                }

                if ((i + 1) * tileHeight > height)
                {
                    // Another cut if grid have load rows
                    currentTileHeight = height - i * tileHeight;
                }

                var offsetX = j * tileWidth;
                var offsetY = i * tileHeight;

                VisualBrush visualBrush = new VisualBrush(contentElement)

                {
                    Stretch = Stretch.None,
                    AlignmentX = AlignmentX.Left,
                    AlignmentY = AlignmentY.Top,
                    Viewbox = new Rect(offsetX, offsetY, currentTileWidth, currentTileHeight),
                    ViewboxUnits = BrushMappingMode.Absolute
                };

                drawingContext.DrawRectangle(visualBrush, null, new Rect(offsetX, offsetY, currentTileWidth, currentTileHeight));
            }
        }
    }
}
