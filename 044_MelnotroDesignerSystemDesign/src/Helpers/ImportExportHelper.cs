using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melnotro.Designer.SystemDesign.External.Dxp;

namespace Melnotro.Designer.SystemDesign.Helpers
{
    /// <summary>
    /// What the designer hands out of a document: a picture of its pages, and the errors met while
    /// loading one, reported in the host's messages panel.
    /// </summary>
    internal static class ImportExportHelper
    {
        private const int ErrorImageIndex = 74;

        /// <summary>
        /// Saves the visual (whose content is size large) scaled to renderSize, as the file's
        /// extension says (.bmp, .jpg/.jpeg, .gif, .tif/.tiff; PNG otherwise).
        /// </summary>
        internal static void SaveToBitmap(Visual visual, string fileName, Size size, Size renderSize)
        {
            // An unbounded (infinite) side takes the other side's scale, or the content's own size
            // when both are unbounded.
            if (double.IsInfinity(renderSize.Width) || double.IsInfinity(renderSize.Height))
            {
                double scale = System.Math.Min(renderSize.Width / size.Width, renderSize.Height / size.Height);
                scale = double.IsInfinity(scale) ? 1 : scale;
                renderSize = new Size(size.Width * scale, size.Height * scale);
            }

            var scaled = new DrawingVisual();
            using (DrawingContext context = scaled.RenderOpen())
            {
                context.PushTransform(new ScaleTransform(renderSize.Width / size.Width, renderSize.Height / size.Height));
                context.DrawRectangle(new VisualBrush(visual) { Stretch = Stretch.None, AlignmentX = AlignmentX.Left, AlignmentY = AlignmentY.Top },
                    null, new Rect(size));
                context.Pop();
            }

            var bitmap = new RenderTargetBitmap((int)System.Math.Ceiling(renderSize.Width), (int)System.Math.Ceiling(renderSize.Height), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(scaled);

            BitmapEncoder encoder = GetEncoder(Path.GetExtension(fileName));
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (var stream = File.Create(fileName))
            {
                encoder.Save(stream);
            }
        }

        private static BitmapEncoder GetEncoder(string extension)
        {
            switch (extension?.ToLowerInvariant())
            {
                case ".bmp": return new BmpBitmapEncoder();
                case ".jpg":
                case ".jpeg": return new JpegBitmapEncoder();
                case ".gif": return new GifBitmapEncoder();
                case ".tif":
                case ".tiff": return new TiffBitmapEncoder();
                default: return new PngBitmapEncoder();
            }
        }

        internal static void ShowErrorMessage(string message, string source, string fileName)
            => ShowErrorMessage(new[] { message }, source, fileName);

        /// <summary>
        /// Each message an error line of the document's file in the host's messages panel, which is
        /// then shown; nothing without a workspace.
        /// </summary>
        internal static void ShowErrorMessage(IEnumerable<string> messages, string source, string fileName)
        {
            var workspace = DxpHelper.Workspace;
            var manager = workspace?.DM_MessagesManager();
            if (manager is null)
            {
                return;
            }

            foreach (var message in messages)
            {
                manager.AddMessage("[Error]", message, source, Path.GetFileName(fileName), string.Empty, string.Empty,
                    ErrorImageIndex, false, string.Empty, string.Empty);
            }

            workspace.DM_ShowMessageView();
        }
    }
}
