/*
 * Packs float RGB channels into an opaque ARGB value; for example, r=1, g=0.5, b=0 gives
 * 0xFFFF7F00.
 */
namespace SIAnalyzer.Helpers
{
    public static class GraphicHelper
    {
        public static uint ToUIntColor(float r, float g, float b)
        {
            return 0xFF000000   // make opaque
                   | (((uint) (r * 255) & 0xFF) << 16)
                   | (((uint) (g * 255) & 0xFF) << 8)
                   | ((uint) (b * 255) & 0xFF);
        }
    }
}
