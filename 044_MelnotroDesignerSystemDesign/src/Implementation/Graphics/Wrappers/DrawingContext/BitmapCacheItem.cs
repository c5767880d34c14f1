/*
 * Keeps a converted WPF bitmap in a caller's IDisposable cache slot. Its Dispose releases nothing.
 */
using System;
using System.Windows.Media.Imaging;

namespace Melnotro.Designer.SystemDesign.Implementation.Graphics.Wrappers.DrawingContext;

internal class BitmapCacheItem : IDisposable
{
    public BitmapImage Image { get; }

    public BitmapCacheItem(BitmapImage image)
    {
        Image = image;
    }

    public void Dispose()
    {
    }
}
