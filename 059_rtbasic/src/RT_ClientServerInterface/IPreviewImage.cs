using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A document preview the preview manager makes: a document draws itself into the full-size
    /// drawing it starts (the handle of its device context) and ends, and the picture comes back as a
    /// bitmap handle (zero when there is none).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPreviewImage
    {
        IntPtr InitializeFullsizeDrawing(int argWidth, int argHeight);
        IntPtr CreateFullsizePictureBitmap();
        /// <summary>Ends the full-size drawing InitializeFullsizeDrawing started.</summary>
        void FinalizeFullsizeDrawing();
    }
}
