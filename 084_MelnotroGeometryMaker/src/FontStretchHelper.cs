/*
 * Translates a WPF font stretch into the DirectWrite font stretch of the same name, for code that
 * builds DirectWrite text from WPF font settings.
 */
using SharpDX.DirectWrite;
using System.Windows;
using FontStretch = SharpDX.DirectWrite.FontStretch;

namespace Melnotro.GeometryMaker
{
    public static class FontStretchHelper
    {
        /// <summary>
        /// Extension method that compares the value with each named WPF stretch in turn and returns
        /// on the first match.
        /// </summary>
        public static FontStretch ToDirectX(this System.Windows.FontStretch fontStretch)
        {
            if (fontStretch == FontStretches.Normal) return FontStretch.Normal;
            if (fontStretch == FontStretches.Condensed) return FontStretch.Condensed;
            if (fontStretch == FontStretches.Expanded) return FontStretch.Expanded;
            if (fontStretch == FontStretches.ExtraCondensed) return FontStretch.ExtraCondensed;
            if (fontStretch == FontStretches.ExtraExpanded) return FontStretch.ExtraExpanded;
            if (fontStretch == FontStretches.Medium) return FontStretch.Medium;
            if (fontStretch == FontStretches.SemiCondensed) return FontStretch.SemiCondensed;
            if (fontStretch == FontStretches.SemiExpanded) return FontStretch.SemiExpanded;
            if (fontStretch == FontStretches.UltraCondensed) return FontStretch.UltraCondensed;
            if (fontStretch == FontStretches.UltraExpanded) return FontStretch.UltraExpanded;
            // A stretch equal to none of the named WPF values falls back to Normal rather than
            // throwing.
            return FontStretch.Normal;
        }
    }
}
