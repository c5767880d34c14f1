using Rt_Schematic;
using Rt_Util;
using System.Runtime.InteropServices;
using System;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchImage (implemented by the schematic data model's SchImage).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchImage : IRectangle, IGraphicalObject
    {
        void SetState_FileName(string value);
        void SetState_EmbedImage(bool value);
        void SetState_KeepAspect(bool value);
        void SetState_Orientation(TRotationBy90 value);
        string GetState_FileName();
        bool GetState_EmbedImage();
        bool GetState_KeepAspect();
        string GetState_ErrorText();
        TRotationBy90 GetState_Orientation();
        bool InsertPicture();
        void ForceCornerPosition();
        void LoadFromFile(string fileName);
        void DrawToHDC(IntPtr handle, int x, int y, int width, int height, TPaintColorMode colorMode);
        void GetImageOriginalSize(ref int width, ref int height);
        string FullPath();
        void SaveImageToFile(string fileName);
        // Draws the image into a metafile device context (the painter's metafile output); the data model's image does it.
        void DrawToMetafileHDC(IntPtr handle, int x, int y, int width, int height, TPaintColorMode colorMode, bool forceCompatibilityWithOldDelphiPdfLib);
    }
}
