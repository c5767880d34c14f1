using System;
using System.Drawing;

namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// Color utilities
    /// </summary>
    public static class ColorUtils
    {
        /// <summary>
        /// Converts 8-4-4-4 BGR type to <c>Color</c>.
        /// </summary>
        /// <param name="colorAsUint"> Color as uint value. </param>
        public static Color FromColorAsUint(uint colorAsUint)
        {
            // Red is taken from the lowest byte. For example, 0x00FF8000 gives R=0x00, G=0x80 and
            // B=0xFF, and the top byte is dropped.
            var colorInt = (int)colorAsUint;
            return Color.FromArgb(colorInt & 0xFF, (colorInt >> 8) & 0xFF, (colorInt >> 16) & 0xFF);
        }
        /// <summary>
        /// Convert color to its string representation.
        /// </summary>
        /// <param name="color">Color to convert. </param>
        /// <param name="isKnownColor">Return <c>true</c> if the color is <c>KnownColor</c>. <c>false</c> otherwise. </param>
        /// <returns>
        /// Name of the select color if the color is <c>KnownColor</c>. HTML color string in format <c>#RRGGBB</c> otherwise.
        /// </returns>
        public static string ToColorAsString(Color color,  out bool isKnownColor) 
        {

            // Enum order decides which name wins among known colours with the same ARGB value, so
            // system colours can match as well as named ones. The loop is linear and runs on every
            // call.
            foreach (KnownColor knownColor in Enum.GetValues(typeof(KnownColor)))
            {
                var c = Color.FromKnownColor(knownColor);
                if (c.ToArgb() == color.ToArgb())
                {
                    isKnownColor = true;
                    return c.Name;
                }
            }
            
            isKnownColor = false;
            // The string leaves out alpha, so a translucent colour that is not a known colour
            // loses its transparency.
            return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }
        
        /// <summary>
        /// Converts uint of BGR type to uint of RGB type
        /// </summary>
        /// <param name="bgr">Uint BGR type</param>
        public static uint BgrToRgb(this uint bgr)
        {
            uint r = bgr & 0xFF;
            uint g = (bgr >> 8) & 0xFF;
            uint b = (bgr >> 16) & 0xFF;
            
            // This swaps the low and high bytes and clears the top byte. For example, 0x00112233
            // becomes 0x00332211.
            return (r << 16) | (g << 8) | b;
        }
        
        /// <summary>
        /// Replaces an alpha value in uint of RGB type
        /// </summary>
        /// <param name="rgb">Uint of RGB type</param>
        /// <param name="alpha">New alpha value</param>
        public static uint WithAlpha(this uint rgb, uint alpha = 0xFF)
        {
            // The result is ORed and never masked, so rgb must have its top byte clear. For
            // example, 0x123456 becomes 0xFF123456.
            return alpha << 24 | rgb;
        }
    }
}
