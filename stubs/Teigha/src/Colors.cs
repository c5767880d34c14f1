// Stand-in for Teigha.Colors (ODA's Teigha .NET): colours by index, by layer and by block, and true colours.
namespace Teigha.Colors
{
    public enum ColorMethod
    {
        ByLayer = 192,
        ByBlock = 193,
        ByColor = 194,
        ByAci = 195
    }

    public sealed class Color
    {
        private Color(ColorMethod method, short index)
        {
            ColorMethod = method;
            ColorIndex = index;
        }

        public ColorMethod ColorMethod { get; }

        public short ColorIndex { get; }

        public bool IsByBlock => ColorMethod == ColorMethod.ByBlock;

        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex) => new Color(colorMethod, colorIndex);

        private System.Drawing.Color? trueColor;

        /// <summary>
        /// A true colour (its red, green and blue).
        /// </summary>
        public static Color FromColor(System.Drawing.Color color) => new Color(ColorMethod.ByColor, -1) { trueColor = color };

        /// <summary>
        /// The colour's red, green and blue: a true colour as made, an index by the AutoCAD colour
        /// index's standard colours (1 to 9 and the grays 250 to 255; the hues 10 to 249 in
        /// steps of 15 degrees, odd indices paler, darker by each step of 10); by layer or block
        /// (and index 7) white.
        /// </summary>
        public System.Drawing.Color ColorValue => trueColor ?? FromIndex(ColorIndex);

        private static System.Drawing.Color FromIndex(int index)
        {
            switch (index)
            {
                case 1: return System.Drawing.Color.FromArgb(255, 0, 0);
                case 2: return System.Drawing.Color.FromArgb(255, 255, 0);
                case 3: return System.Drawing.Color.FromArgb(0, 255, 0);
                case 4: return System.Drawing.Color.FromArgb(0, 255, 255);
                case 5: return System.Drawing.Color.FromArgb(0, 0, 255);
                case 6: return System.Drawing.Color.FromArgb(255, 0, 255);
                case 8: return System.Drawing.Color.FromArgb(128, 128, 128);
                case 9: return System.Drawing.Color.FromArgb(192, 192, 192);
            }
            if (index >= 250 && index <= 255)
            {
                int gray = 51 + (index - 250) * 40;
                return System.Drawing.Color.FromArgb(gray, gray, gray);
            }
            if (index < 10 || index > 249)
                return System.Drawing.Color.FromArgb(255, 255, 255);
            double hue = (index - 10) / 10 * 15.0;
            double[] values = { 1.0, 0.65, 0.5, 0.3, 0.15 };
            double value = values[(index % 10) / 2];
            double saturation = index % 2 == 0 ? 1.0 : 0.5;
            return FromHsv(hue, saturation, value);
        }

        private static System.Drawing.Color FromHsv(double hue, double saturation, double value)
        {
            double c = value * saturation;
            double x = c * (1 - System.Math.Abs(hue / 60 % 2 - 1));
            double m = value - c;
            double r, g, b;
            if (hue < 60) { r = c; g = x; b = 0; }
            else if (hue < 120) { r = x; g = c; b = 0; }
            else if (hue < 180) { r = 0; g = c; b = x; }
            else if (hue < 240) { r = 0; g = x; b = c; }
            else if (hue < 300) { r = x; g = 0; b = c; }
            else { r = c; g = 0; b = x; }
            return System.Drawing.Color.FromArgb((int)System.Math.Round((r + m) * 255), (int)System.Math.Round((g + m) * 255), (int)System.Math.Round((b + m) * 255));
        }
    }
}
