using System;
using System.Runtime.InteropServices;

namespace rt_basic
{
    /// <summary>
    /// Pixel formats; TPixelFormatConsts bounds the range from pfDevice to pfCustom.
    /// </summary>
    public enum TPixelFormat : byte
    {
        pfDevice,
        pfRGB32,
        pfUYVY,
        pfCustom,
    }
}
