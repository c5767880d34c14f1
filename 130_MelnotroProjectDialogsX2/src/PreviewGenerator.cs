/*
 * Renders a schematic or PCB source file into a PNG preview at the destination path, sized to fit
 * the requested box while keeping the source aspect ratio. Execute checks the source, clears any
 * old output, picks a generator by document kind and passes it to GeneratePreview. GeneratePreview
 * opens the document hidden if it is not already open, and closes only what it opened. The
 * schematic path scales a full-size bitmap from the preview manager. The PCB path renders the
 * board's 3D view straight into a bitmap, switching a 2D view to 3D for the render and back
 * afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using RT_ClientServerInterface;
using Image = System.Drawing.Image;

namespace Melnotro.ProjectDialogs.X2;

public static class PreviewGenerator
{
    public static bool Execute(string sourceFilePath, string destinationFilePath, Size size)
    {
        if (!File.Exists(sourceFilePath))
        {
            return false;
        }

        // Deleting first means each generator's final File.Exists check reflects only this run,
        // and a failed run leaves no stale preview.
        if (File.Exists(destinationFilePath))
        {
            File.Delete(destinationFilePath);
        }

        var folderPath = Path.GetDirectoryName(destinationFilePath);
        if (!Directory.Exists(folderPath))
        {
            Directory.CreateDirectory(folderPath);
        }

        // Any kind other than SCH or PCB, including an unrecognised file, returns false without
        // opening the file.
        switch (DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(sourceFilePath))
        {
            case "SCH":
                return GeneratePreview(sourceFilePath, "SCH", destinationFilePath, size, GenerateSchPreviewFunc);
            case "PCB":
                return GeneratePreview(sourceFilePath, "PCB", destinationFilePath, size, GeneratePcbPreviewFunc);
            default:
                return false;
        }
    }

    private delegate bool GeneratePreviewFunc(IServerDocument document, string destinationFilePath, Size size);

    private static bool GeneratePreview(string sourceFilePath, string sourceFileKind, string destinationFilePath,
        Size size, GeneratePreviewFunc func)
    {
        try
        {
            var document = DXP.GlobalVars.Client.GetDocumentByPath(sourceFilePath);
            // An already open document is reused and left open. Only a document opened here is
            // closed in the finally block.
            bool closeWhenFinished = document == null;
            document ??= DXP.GlobalVars.Client.OpenDocumentShowOrHide(sourceFileKind, sourceFilePath, false);
            if (document == null)
            {
                return false;
            }
            try
            {
                return func(document, destinationFilePath, size);
            }
            finally
            {
                if (closeWhenFinished)
                {
                    DXP.GlobalVars.Client.CloseDocument(document);
                }
            }
        }
        catch
        {
            // Any exception from lookup, opening, generation or closing ends in false instead of
            // propagating.
            return false;
        }
    }

    private static bool GenerateSchPreviewFunc(IServerDocument document, string destinationFilePath, Size size)
    {
        if (document is not IPreviewableDocument previewableDocument)
        {
            return false;
        }

        var documentPreviewManager = DXP.GlobalVars.Client.GetDocumentPreviewManager();
        if (documentPreviewManager == null)
        {
            return false;
        }

        var previewImage = documentPreviewManager.CreatePreviewImage();
        if (!previewableDocument.GenerateDocumentPreview(previewImage))
        {
            return false;
        }

        var hBitmap = previewImage.CreateFullsizePictureBitmap();
        if (hBitmap == IntPtr.Zero)
        {
            return false;
        }

        SaveBitmap(destinationFilePath, size, hBitmap);

        return File.Exists(destinationFilePath);
    }

    private static bool GeneratePcbPreviewFunc(IServerDocument document, string destinationFilePath, Size size)
    {
        if (document is not PCBInterfaces.IPCBDocumentInterface pcbDocument)
        {
            return false;
        }

        var board = pcbDocument.GetIBoard();
        if (board == null)
        {
            return false;
        }

        var pcbGraphicalView = board.GetState_MainGraphicalView();
        var gv = pcbGraphicalView as GraphicalInterface.IPCBGraphicalViewInterface;
        var switchedTo3D = false;
        // A 2D view is switched to 3D and redrawn. switchedTo3D records this so the finally block
        // switches back even if rendering throws.
        if (!pcbGraphicalView.Is3D())
        {
            var newConfig = gv.SwitchBetween2D3D();
            gv.SetState_ViewConfiguration(newConfig);
            board.Update_PCBGraphicalView(true, true);
            switchedTo3D = true;
        }

        try
        {
            var config = gv.GetState_ViewConfiguration();
            // Both ends of the workspace gradient are set to white so the background is uniform;
            // RGBtoInt(255, 255, 255) gives 0xFFFFFF.
            var white = RGBtoInt(255, 255, 255);
            config.SetState_WorkspaceBeginColor(white);
            config.SetState_WorkspaceEndColor(white);
            gv.SetState_ViewConfiguration(config);
            pcbGraphicalView.ZoomBoard();

            pcbGraphicalView.GetState_WindowSize(out var width, out var height);
            // Fits the requested size to the view window's aspect ratio, so the render is not
            // stretched.
            var imageSize = CalculateImageSize(new Size(width, height), size);

            var rect = new rt_basic.TRect
            {
                Left = 0,
                Top = 0,
                Right = imageSize.Width,
                Bottom = imageSize.Height
            };
            var bitmap = new Bitmap(imageSize.Width, imageSize.Height);

            var graphics = Graphics.FromImage(bitmap);
            var hdc = graphics.GetHdc();
            try
            {
                pcbGraphicalView.RenderToDC(hdc, rect.Right - rect.Left, rect.Bottom - rect.Top, rect, rect);
            }
            finally
            {
                graphics.ReleaseHdc(hdc);
            }

            bitmap.MakeTransparent();
            bitmap.Save(destinationFilePath, ImageFormat.Png);
        }
        finally
        {
            if (switchedTo3D)
            {
                var newConfig = gv.SwitchBetween2D3D();
                gv.SetState_ViewConfiguration(newConfig);
                board.Update_PCBGraphicalView(true, true);
            }
        }

        return File.Exists(destinationFilePath);
    }

    private static void SaveBitmap(string destinationFilePath, Size size, IntPtr hbitmap)
    {
        using var originalImage = Image.FromHbitmap(hbitmap);
        var imageSize = CalculateImageSize(new Size(originalImage.Width, originalImage.Height), size);
        var bmp = new Bitmap(imageSize.Width, imageSize.Height);
        using var graph = Graphics.FromImage(bmp);
        // Nearest-neighbour interpolation copies source pixels without blending when the full-size
        // image is rescaled to the fitted size.
        graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
        graph.DrawImage(originalImage, new Rectangle(Point.Empty, bmp.Size));
        bmp.MakeTransparent();
        bmp.Save(destinationFilePath, ImageFormat.Png);
    }

    /// <summary>
    /// Shrinks one side of newSize so that it matches the source aspect ratio. Example: a 200x100
    /// source (ratio 2) into 100x100 gives deltaWidth 100 - 200 = -100, so height becomes 100 +
    /// round(-100 / 2) = 50 and the result is 100x50. A 100x200 source (ratio 0.5) gives deltaWidth
    /// 100 - 50 = 50, so width becomes 50 and the result is 50x100.
    /// </summary>
    private static Size CalculateImageSize(Size sourceSize, Size newSize)
    {
        var size = new Size(newSize.Width, newSize.Height);
        var aspectRatio = (double)sourceSize.Width / sourceSize.Height;
        var deltaWidth = size.Width - (int)Math.Round(aspectRatio * size.Height);
        if (deltaWidth < 0)
        {
            size.Height += (int)Math.Round(deltaWidth / aspectRatio);
        }
        else if (deltaWidth > 0)
        {
            size.Width -= deltaWidth;
        }

        return size;
    }

    /// <summary>
    /// Packs red into the low byte, green into the next byte and blue into bits 16-23; for example
    /// (1, 2, 3) yields 0x030201.
    /// </summary>
    public static uint RGBtoInt(byte r, byte g, byte b) => (uint)(((b & 0xff) << 16) | ((g & 0xff) << 8) | (r & 0xff));
}
