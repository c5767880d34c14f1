/*
 * Static colour helpers used by the painter. They blend a colour toward a background, convert to
 * grey, darken or lighten by a fixed step, pick a point between two colours, and pack or unpack a
 * uint with red in the low byte. A read-only palette of named colours sits alongside. Each method
 * works only on its arguments. Channel maths runs in int before being clamped or cast back to
 * byte.
 */
using System.Drawing;

namespace Melnotro.Sch.Painter
{
    public static class ColorManager
    {
        /// <summary>
        /// Moves each channel linearly from color toward backGroundColor by percent, with integer
        /// division truncating. Percent 0 gives color and 100 gives the background; with channels
        /// 128 and 255, percent 50 gives 128 + 127*50/100 = 191. The result is opaque whatever
        /// either input's alpha, and percent outside 0..100 can carry a channel past 0..255 before
        /// the byte cast.
        /// </summary>
        public static Color ModifyColor(int percent, Color color, Color backGroundColor)
        {
            byte red = (byte)(color.R + (backGroundColor.R - color.R) * percent / 100);
            byte green = (byte)(color.G + (backGroundColor.G - color.G) * percent / 100);
            byte blue = (byte)(color.B + (backGroundColor.B - color.B) * percent / 100);
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Grey blended halfway toward the background; against white each channel becomes 128 +
        /// 127*50/100 = 191.
        /// </summary>
        public static Color GetCompilationMaskedColor(Color backGroundColor)
        {
            return ModifyColor(50, Color.Gray, backGroundColor);
        }

        /// <summary>
        /// Weighted grey from 0.30 red, 0.59 green and 0.11 blue, each term rounded separately, so
        /// pure white gives 76 + 150 + 28 = 254 rather than 255; the input alpha is kept.
        /// </summary>
        public static Color GetStateGrayLevel(Color color)
        {
            int Gray = (int)(System.Math.Round(color.R * 0.30) + System.Math.Round(color.G * 0.59) + System.Math.Round(color.B * 0.11));
            return System.Drawing.Color.FromArgb(color.A, Gray, Gray, Gray);
        }

        /// <summary>
        /// Subtracts howMuch from each channel, flooring at 0 instead of letting the byte wrap; a
        /// channel equal to howMuch also ends at 0 through the else branch. Darkening R 10, G 100,
        /// B 200 by 50 gives R 0, G 50, B 150 with alpha unchanged.
        /// </summary>
        public static Color ApplyDark(Color color, byte howMuch)
        {
            byte ri = color.R;
            byte gi = color.G;
            byte bi = color.B;

            if (ri > howMuch)
            {
                ri -= howMuch;
            }
            else
            {
                ri = 0;
            }
            if (gi > howMuch)
            {
                gi -= howMuch;
            }
            else
            {
                gi = 0;
            }
            if (bi > howMuch)
            {
                bi -= howMuch;
            }
            else
            {
                bi = 0;
            }
            return Color.FromArgb(color.A, ri, gi, bi);

        }
        /// <summary>
        /// Per channel, returns the point scale of the way from the smaller input toward the
        /// larger, so argument order does not matter: channels 40 and 140 with the default 0.2 give
        /// 40 + round(100 * 0.2) = 60. A scale above 1 can push a channel past 255, which
        /// Color.FromArgb rejects; the result is opaque.
        /// </summary>
        public static Color ColorSplit(Color color1, Color color2, double scale = 0.2)
        {
            int red = System.Math.Abs(color1.R - color2.R);
            int green = System.Math.Abs(color1.G - color2.G);
            int blue = System.Math.Abs(color1.B - color2.B);

            byte Rmin = System.Math.Min(color1.R, color2.R);
            byte Gmin = System.Math.Min(color1.G, color2.G);
            byte Bmin = System.Math.Min(color1.B, color2.B);

            int realRed = Rmin + (int)(System.Math.Round(red * scale));
            int realGreen = Gmin + (int)(System.Math.Round(green * scale));
            int realBlue = Bmin + (int)(System.Math.Round(blue * scale));

            return Color.FromArgb(realRed, realGreen, realBlue);
        }
        /// <summary>
        /// Fixed palette: Color.FromArgb(int) takes packed ARGB ints, while the uint values below
        /// go through FromDelphiColor and come out opaque.
        /// </summary>
        public static readonly Color EditorGradient1 = Color.FromArgb(-1842205);

        public static readonly Color EditorGradient2 = Color.FromArgb(-4079167);

        public static readonly Color SheetArea = Color.FromArgb(-459521);

        public static readonly Color MedGray = FromDelphiColor(10789024U);

        public static readonly Color ReferenceZone = Color.Black;

        public static readonly Color DefaultFontModifyColor = Color.FromArgb(240, 240, 240);

        public static readonly Color ActiveSelectionHandle = Color.Red;

        public static readonly Color HandleBorder = Color.Black;

        public static readonly Color ShadowBase = Color.Black;

        public static readonly Color NoteCollapse = Color.Red;

        public static readonly Color BridgeTopShade = FromDelphiColor(16250871u);

        public static readonly Color ShadowSlopeShade = FromDelphiColor(15724518u);

        public static readonly Color Disabled = Color.Gray;

        public static readonly Color GridSpot = Color.FromArgb(-6245196);

        public static readonly Color HotSpot = Color.Red;

        public static readonly Color BlanketCollapse = Color.White;

        public static readonly Color CompileMaskCollapse = Color.Red;

        public static readonly Color Probe = Color.Gray;

        public static readonly Color Directive = Color.Red;

        public static readonly Color DirectiveImportedToConstraintManager = Color.DeepSkyBlue;

        public static readonly Color GraphicTextColor = Color.Gray;

        public static readonly Color AlternatePinFunctionHoverBorder = Color.DeepSkyBlue;

        public static readonly Color AlternatePinFunctionHoverBackground = Color.WhiteSmoke;

        /// <summary>
        /// Red comes from bits 0-7, green from 8-15 and blue from 16-23; the top byte is masked
        /// away, so the result is always opaque. As an extension it can also be called as
        /// value.FromDelphiColor().
        /// </summary>
        public static Color FromDelphiColor(this uint value)
        {
            int i = (int)value;
            return Color.FromArgb(i & 0xFF, i >> 8 & 0xFF, i >> 16 & 0xFF);
        }

        /// <summary>
        /// Inverse of FromDelphiColor that drops alpha: R 1, G 2, B 3 packs to 1 + 2*256 + 3*65536
        /// = 197121, which unpacks back to the same channels.
        /// </summary>
        public static uint ToDelphiColor(this Color value)
        {
            return value.R + (uint)value.G * 256U + (uint)value.B * 256U * 256U;
        }

        /// <summary>
        /// Adds howMuch to each channel and caps at 255, comparing in int so nothing wraps: with
        /// howMuch 200 a channel of 54 becomes 254, and 55 or more becomes 255. Alpha is kept.
        /// </summary>
        public static Color ApplyLight(Color color, byte howMuch)
        {
            byte a = color.A;
            byte red = color.R;
            byte green = color.G;
            byte blue = color.B;

            red = (byte)((red < 255 - howMuch) ? red + howMuch : 255);
            green = (byte)((green < 255 - howMuch) ? green + howMuch : 255);
            blue = (byte)((blue < 255 - howMuch) ? blue + howMuch : 255);

            return Color.FromArgb(a, red, green, blue);
        }

    }
}
