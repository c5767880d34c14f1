/*
 * Converts a System.Drawing color with 0–255 channels into a DirectX color whose channels run from
 * 0 to 1.
 */
using System.Drawing;
using SharpDX.Mathematics.Interop;

namespace Melnotro.GeometryMaker
{
    public static class ColorUtils
    {
        public static readonly float Byte255Norm = 0.003921569f; //float value = 1/255f
               
        public static RawColor4 ToDirectXColor(Color value)
        {
            // Each byte is scaled by 1/255, so 255 gives 1.0 and 51 gives 0.2.
            return new RawColor4(value.R * Byte255Norm, value.G * Byte255Norm, value.B * Byte255Norm, value.A * Byte255Norm);
        }
    }
}
