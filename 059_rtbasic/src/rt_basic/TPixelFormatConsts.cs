/*
 * Bounds of TPixelFormat: pfDevice is the first member and pfCustom the last.
 */
namespace rt_basic
{
    public static class TPixelFormatConsts
    {
        public const TPixelFormat First = TPixelFormat.pfDevice;
        public const TPixelFormat Last = TPixelFormat.pfCustom;
    }
}
