/*
 * Turns a WPF element into a GDI+ bitmap by rendering it to a render target, saving that as PNG in
 * memory, then decoding it back.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SIAnalyzer.UI.Helpers;

/// <summary>
/// Draws a laid-out element into a bitmap (96 dpi, its actual size) for the report's images.
/// </summary>
public static class BitmapHelper
{
    public static System.Drawing.Bitmap GetBitmapFromView(this UIElement element)
    {
        var size = element.RenderSize;
        // Sizes round up and are kept at least 1, so a 100.2-wide element gets 101 pixels and an
        // unlaid-out element still gets a valid 1×1 target.
        var target = new RenderTargetBitmap(Math.Max(1, (int)Math.Ceiling(size.Width)), Math.Max(1, (int)Math.Ceiling(size.Height)), 96, 96, PixelFormats.Pbgra32);
        target.Render(element);

        var encoder = new PngBitmapEncoder();
        encoder.Frames.Add(BitmapFrame.Create(target));
        using var stream = new MemoryStream();
        encoder.Save(stream);
        stream.Position = 0;
        using var decoded = new System.Drawing.Bitmap(stream);
        // A GDI+ bitmap read from a stream needs that stream to stay open, so this returns an
        // independent copy and both the stream and the decoded bitmap can then be disposed.
        return new System.Drawing.Bitmap(decoded);
    }
}
