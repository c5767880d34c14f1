/*
 * Translates a WPF font weight into the DirectWrite font weight of the same name, so WPF font
 * settings can be used to build DirectWrite text formats and layouts.
 */
using System.Windows;

namespace Melnotro.GeometryMaker
{
    public static class FontWeightHelper
    {
        /// <summary>
        /// Extension method that tests the value against each named WPF weight in order and returns
        /// on the first equal one. WPF gives several names the same weight, so for those names the
        /// earliest line listed wins.
        /// </summary>
        public static SharpDX.DirectWrite.FontWeight ToDirectX(this System.Windows.FontWeight fontWeight)
        {
            if (fontWeight == FontWeights.Normal) return SharpDX.DirectWrite.FontWeight.Normal;
            if (fontWeight == FontWeights.Bold) return SharpDX.DirectWrite.FontWeight.Bold;
            if (fontWeight == FontWeights.Black) return SharpDX.DirectWrite.FontWeight.Black;
            if (fontWeight == FontWeights.DemiBold) return SharpDX.DirectWrite.FontWeight.DemiBold;
            if (fontWeight == FontWeights.ExtraBlack) return SharpDX.DirectWrite.FontWeight.ExtraBlack;
            if (fontWeight == FontWeights.ExtraBold) return SharpDX.DirectWrite.FontWeight.ExtraBold;
            if (fontWeight == FontWeights.ExtraLight) return SharpDX.DirectWrite.FontWeight.ExtraLight;
            if (fontWeight == FontWeights.Heavy) return SharpDX.DirectWrite.FontWeight.Heavy;
            if (fontWeight == FontWeights.Light) return SharpDX.DirectWrite.FontWeight.Light;
            if (fontWeight == FontWeights.Medium) return SharpDX.DirectWrite.FontWeight.Medium;
            if (fontWeight == FontWeights.Regular) return SharpDX.DirectWrite.FontWeight.Regular;
            if (fontWeight == FontWeights.SemiBold) return SharpDX.DirectWrite.FontWeight.SemiBold;
            if (fontWeight == FontWeights.Thin) return SharpDX.DirectWrite.FontWeight.Thin;
            if (fontWeight == FontWeights.UltraBlack) return SharpDX.DirectWrite.FontWeight.UltraBlack;
            if (fontWeight == FontWeights.UltraBold) return SharpDX.DirectWrite.FontWeight.UltraBold;
            if (fontWeight == FontWeights.UltraLight) return SharpDX.DirectWrite.FontWeight.UltraLight;
            // A weight that equals none of the named WPF values, such as a custom numeric weight,
            // falls back to Normal rather than the nearest named weight.
            return SharpDX.DirectWrite.FontWeight.Normal;
        }
    }
}
