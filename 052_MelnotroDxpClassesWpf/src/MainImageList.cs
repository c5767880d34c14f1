using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>The host's main image list (the product information's handle), its images for WPF.</summary>
public static class MainImageList
{
    /// <summary>Images of a native image list (comctl32).</summary>
    public static class NativeImageList
    {
        /// <summary>The image at <paramref name="index"/>; null for a negative index, no list or no image.</summary>
        public static BitmapSource? GetImage(IntPtr imageList, int index)
        {
            if (imageList == IntPtr.Zero || index < 0)
                return null;
            var icon = ImageList_GetIcon(imageList, index, 0);
            if (icon == IntPtr.Zero)
                return null;
            try
            {
                var image = Imaging.CreateBitmapSourceFromHIcon(icon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                image.Freeze();
                return image;
            }
            finally
            {
                DestroyIcon(icon);
            }
        }

        [DllImport("comctl32.dll")]
        private static extern IntPtr ImageList_GetIcon(IntPtr himl, int i, int flags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);
    }
}
